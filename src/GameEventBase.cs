/*
 * Generic ScriptableObject base that keeps a runtime-only list of listeners; registering twice
 * stores a duplicate, and unregistering removes only the first occurrence.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GameEventBase<T> : ScriptableObject
{
    #region Methods
    public void RegisterListener(T listener) => listeners.Add(listener);
    public void UnregisterListener(T listener) => listeners.Remove(listener);
    #endregion

    #region Variables
    protected List<T> listeners = new List<T>();
    #endregion
}
