/*
 * A serializable pair of a name and a UnityEvent, letting AnimationEvents and GameEventListener
 * find an event by name as well as by list position.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class CustomEvent
{
    #region variables
    [SerializeField]
    private string name;
    [Space]
    [SerializeField]
    private UnityEvent mainEvent;
    #endregion

    #region properties
    public string Name { get => name; set => name = value; }
    public UnityEvent MainEvent { get => mainEvent; set => mainEvent = value; }
    #endregion
}
