/*
 * MonoBehaviour base that stores an event group name set in the inspector and exposes it only to
 * subclasses.
 */
using UnityEngine;

public abstract class GameEventListenerBase : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private string eventGroupName;
    #endregion
    #region Properties
    protected string EventGroupName
    {
        get
        {
            return eventGroupName;
        }
        set
        {
            eventGroupName = value;
        }
    }
    #endregion
}
