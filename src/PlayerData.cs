using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Everything the player's save holds. World N is at index N-1 of WorldsData.
/// </summary>
[Serializable]
public class PlayerData
{
    #region Variables
    [SerializeField]
    private int currentWorld;

    [SerializeField]
    private int currentLevel;

    [SerializeField]
    private List<WorldData> worldsData = new List<WorldData>();

    [SerializeField]
    private List<OtherEventData> otherEventsData = new List<OtherEventData>();

    [SerializeField]
    private List<PrecastObjectPartState> precastObjectPartsState = new List<PrecastObjectPartState>();

    [SerializeField]
    private List<AchievedObject> precastObjectsState = new List<AchievedObject>();
    #endregion

    #region Properties
    public int CurrentWorld { get => currentWorld; set => currentWorld = value; }
    public int CurrentLevel { get => currentLevel; set => currentLevel = value; }
    public List<WorldData> WorldsData { get => worldsData; set => worldsData = value; }
    public List<OtherEventData> OtherEventsData { get => otherEventsData; set => otherEventsData = value; }
    public List<PrecastObjectPartState> PrecastObjectPartsState { get => precastObjectPartsState; set => precastObjectPartsState = value; }
    public List<AchievedObject> PrecastObjectsState { get => precastObjectsState; set => precastObjectsState = value; }
    #endregion
}
