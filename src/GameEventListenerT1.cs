/*
 * A listener for GameEventT1 that forwards the event's Object argument to a serialized UnityEvent,
 * whose handlers can also be added or removed at runtime. It joins the event's list while enabled
 * and leaves it when disabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameEventListenerT1 : GameEventListenerBase
{
    #region variables
    [SerializeField]
    private GameEventT1 gameEvent;
    [SerializeField]
    private UnityEventT1 response;
    #endregion

    #region methods
    public virtual void OnEnable()
    {
        this.gameEvent.RegisterListener(this);
    }

    public virtual void OnDisable()
    {
        this.gameEvent.UnregisterListener(this);
    }

    public virtual void AttachListener(UnityAction<Object> listener)
    {
        response.AddListener(listener);
    }

    public virtual void DetachListener(UnityAction<Object> listener)
    {
        response.RemoveListener(listener);
    }

    public virtual void OnEventRaised(Object arg0)
    {
        response.Invoke(arg0);
    }
    #endregion

    #region DataClass
    /// <summary>
    /// A concrete non-generic subclass, so the Inspector can serialize the one-argument event.
    /// </summary>
    [System.Serializable]
    public class UnityEventT1 : UnityEvent<Object>
    {
    }
    #endregion

}
