/*
 * Exposes lists of UnityEvents on a component so that animation events or other callers can fire
 * one by list position or by name, and can show or hide the object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class AnimationEvents : MonoBehaviour
{
    #region variables
    [SerializeField]
    private List<UnityEvent> events;
    [SerializeField]
    private List<CustomEvent> customEvents;
    #endregion

    #region properties
    public List<UnityEvent> Events { get => events; set => events = value; }
    public List<CustomEvent> CustomEvents { get => customEvents; set => customEvents = value; }
    #endregion

    #region methods
    /// <summary>
    /// The index is zero-based, and an index outside the list throws.
    /// </summary>
    public void EnableEvent(int value)
    {
        Events[value].Invoke();
    }

    public void EnableCustomEvent(int value)
    {
        CustomEvents[value].MainEvent.Invoke();
    }

    /// <summary>
    /// Scans in list order and fires only the first entry whose name matches; if nothing matches,
    /// nothing happens.
    /// </summary>
    public void EnableCustomWithName(string name)
    {
        for (int i = 0; i < CustomEvents.Count; i++)
        {
            if(CustomEvents[i].Name == name)
            {
                CustomEvents[i].MainEvent.Invoke();
                return;
            }
        }
    }

    public void Enable()
    {
        gameObject.SetActive(true);
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    #endregion
}
