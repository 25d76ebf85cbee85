/*
 * A serializable record that pairs an integer id with an achieved flag, so Unity can store it in
 * inspector fields or serialized data; the empty constructor leaves id at 0 and achieved false.
 */
using UnityEngine;

[System.Serializable]
public class AchievedObject
{
    #region variables
    [SerializeField]
    private int id;
    [SerializeField]
    private bool achieved;
    #endregion

    #region properties
    public int Id { get => id; set => id = value; }
    public bool Achieved { get => achieved; set => achieved = value; }
    #endregion

    #region methods
    public AchievedObject()
    {

    }

    public AchievedObject(int id, bool achieved)
    {
        Id = id;
        Achieved = achieved;
    }
    #endregion
}
