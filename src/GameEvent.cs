/*
 * ScriptableObject event asset that notifies registered GameEventListener instances through either
 * an async or a sync callback. Parameterless overloads notify every listener from last to first.
 * Index overloads reach one listener directly. Name overloads scan from the end and notify only
 * the first match, which is the most recently registered listener with that name.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Game Event", menuName = "Game Event", order = 52)]
public class GameEvent : GameEventBase<GameEventListener>
{
    #region Methods
    public void RaiseAsync()
    {
        // Do loop in reverse to be able to unregister during a loop.
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            listeners[i].OnEventAsyncRaised();
        }
    }
    /// <summary>
    /// Indexes the list directly; an index outside 0..Count-1 throws ArgumentOutOfRangeException.
    /// </summary>
    public void RaiseAsync(int indexGroup)
    {
        listeners[indexGroup].OnEventAsyncRaised();
    }
    public void RaiseAsync(string nameGroup)
    {
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            // Because of the break, any earlier-registered listeners with the same name are never
            // notified.
            if (listeners[i].name.Equals(nameGroup))
            {
                listeners[i].OnEventAsyncRaised();
                break;
            }
        }
    }

    public void RaiseSync()
    {
        // Do loop in reverse to be able to unregister during a loop.
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            listeners[i].OnEventSyncRaised();
        }
    }
    public void RaiseSync(int indexGroup)
    {
        listeners[indexGroup].OnEventSyncRaised();
    }
    public void RaiseSync(string nameGroup)
    {
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            if (listeners[i].name.Equals(nameGroup))
            {
                listeners[i].OnEventSyncRaised();
                break;
            }
        }
    }
    /// <summary>
    /// Forwards indexEvent to the listener at indexGroup; indexGroup follows the same range rule as
    /// the single-index overload.
    /// </summary>
    public void RaiseSync(int indexGroup, int indexEvent)
    {
        listeners[indexGroup].OnEventSyncRaised(indexEvent);
    }
    public void RaiseSync(string nameGroup, string nameEventGroup)
    {
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            if (listeners[i].name.Equals(nameGroup))
            {
                listeners[i].OnEventSyncRaised(nameEventGroup);
                break;
            }
        }
    }
    #endregion
}
