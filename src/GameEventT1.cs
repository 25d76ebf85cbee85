/*
 * A ScriptableObject event asset that passes one Object argument to its registered listeners: to
 * all of them, to one by index, or to the first match by GameObject name.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Game Event T1", menuName = "Game Event T1", order = 52)]
public class GameEventT1 : GameEventBase<GameEventListenerT1>
{
    #region methods
    public void Raise(Object arg0)
    {
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            listeners[i].OnEventRaised(arg0);
        }
    }

    public void Raise(int indexGroup, Object arg0)
    {
        listeners[indexGroup].OnEventRaised(arg0);
    }

    /// <summary>
    /// Searches from the end of the list, so when names are duplicated the later entry receives the
    /// event.
    /// </summary>
    public void Raise(string nameGroup, Object arg0)
    {
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            if (listeners[i].name.Equals(nameGroup))
            {
                listeners[i].OnEventRaised(arg0);
                return;
            }
        }
    }
    #endregion
}
