using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The saved state of one world and its levels. Level N is at index N-1.
/// </summary>
[Serializable]
public class WorldData
{
    #region Variables
    [SerializeField]
    private int id;

    [SerializeField]
    private bool isOpen;

    [SerializeField]
    private List<LevelData> levelsData = new List<LevelData>();
    #endregion

    #region Properties
    public int Id { get => id; set => id = value; }
    public bool IsOpen { get => isOpen; set => isOpen = value; }
    public List<LevelData> LevelsData { get => levelsData; set => levelsData = value; }
    #endregion
}
