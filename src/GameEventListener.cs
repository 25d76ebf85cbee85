/*
 * A component that listens to a GameEvent while enabled and answers it with UnityEvents set in the
 * Inspector. One async response is invoked at once. A named list of sync responses can be run all
 * in order, one by index or one by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class GameEventListener : GameEventListenerBase
{
    #region variables
    [SerializeField]
    private GameEvent gameEvent;
    [Space]
    [SerializeField]
    private UnityEvent asyncResponse;
    [Space]
    [SerializeField]
    private List<CustomEvent> syncResponse;
    #endregion

    #region properties
    public UnityEvent AsyncResponse
    {
        get => asyncResponse;
        set => asyncResponse = value;
    }
    public List<CustomEvent> SyncResponse
    {
        get => syncResponse;
        set => syncResponse = value;
    }
    #endregion

    #region methods
    /// <summary>
    /// Registering here and unregistering in OnDisable keeps only active listeners on the event's
    /// list.
    /// </summary>
    private void OnEnable()
    {
        this.gameEvent.RegisterListener(this);
    }

    private void OnDisable()
    {
        this.gameEvent.UnregisterListener(this);
    }

    private void Awake()
    {
        
    }

    public void OnEventAsyncRaised()
    {
        asyncResponse.Invoke();
    }

    /// <summary>
    /// Runs the whole list through a coroutine, so this object must be active; an empty list only
    /// logs a message.
    /// </summary>
    public void OnEventSyncRaised()
    {
        if (syncResponse.Count > 0)
        {
            StartCoroutine(RunEventSyncRaised());
            return;
        }

        Debug.Log("syncResponse is empty");
    }

    IEnumerator RunEventSyncRaised()
    {
        for (int i = 0; i < syncResponse.Count; i++)
        {
            yield return StartCoroutine(RunEvent(i));
        }
    }

    IEnumerator RunEvent(int eventIndex)
    {
        syncResponse[eventIndex].MainEvent.Invoke();
        yield break;
    }

    public void OnEventSyncRaised(int value)
    {
        SyncResponse[value].MainEvent.Invoke();
    }

    /// <summary>
    /// Fires the first entry whose name matches and stops; if nothing matches, nothing happens.
    /// </summary>
    public void OnEventSyncRaised(string name)
    {
        for (int i = 0; i < SyncResponse.Count; i++)
        {
            if (SyncResponse[i].Name == name)
            {
                SyncResponse[i].MainEvent.Invoke();
                return;
            }
        }
    }
    #endregion

}
