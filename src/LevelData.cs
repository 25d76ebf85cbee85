using System;
using UnityEngine;

/// <summary>
/// The saved state of one level: whether it is open and how many stars it has.
/// </summary>
[Serializable]
public class LevelData
{
    #region Variables
    [SerializeField]
    private int id;

    [SerializeField]
    private bool isOpen;

    [SerializeField]
    private int starsCount;
    #endregion

    #region Properties
    public int Id { get => id; set => id = value; }
    public bool IsOpen { get => isOpen; set => isOpen = value; }
    public int StarsCount { get => starsCount; set => starsCount = value; }
    #endregion
}
