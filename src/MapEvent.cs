/*
 * Inspector-configured map event that invokes its UnityEvent once a given level is finished and a
 * separate stored event is still unachieved. Intialize reads both states from PlayerController and
 * returns whether it fired.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class MapEvent
{
    [Space]
    [SerializeField]
    private int otherEventId;

    [Space]
    [SerializeField]
    private int worldToAchieved;

    [Space]
    [SerializeField]
    private int levelToAchieved;

    [Space]
    [SerializeField]
    private UnityEvent achievedEvent;
    #region Properties
    public int OtherEventId
    {
        get
        {
            return otherEventId;
        }
        set
        {
            otherEventId = value;
        }
    }

    public int WorldToAchieved
    {
        get
        {
            return worldToAchieved;
        }
        set
        {
            worldToAchieved = value;
        }
    }

    public int LevelToAchieved
    {
        get
        {
            return levelToAchieved;
        }
        set
        {
            levelToAchieved = value;
        }
    }

    public UnityEvent AchievedEvent
    {
        get
        {
            return achievedEvent;
        }
        set
        {
            achievedEvent = value;
        }
    }
    #endregion
    #region Methods
    public bool Intialize()
    {
        // A level counts as finished here only when it is open and has at least one star.
        LevelData levelData = PlayerController.Instance.GetLevelState(WorldToAchieved, LevelToAchieved);

        if (levelData.IsOpen && levelData.StarsCount > 0)
        {
            OtherEventData otherEventData = PlayerController.Instance.GetOtherEvent(OtherEventId);

            // Nothing in this method records the event as achieved, so it fires again on each call
            // for as long as that state stays unachieved.
            if (!otherEventData.Achieved)
            {
                // A null AchievedEvent is skipped, but the method still returns true.
                AchievedEvent?.Invoke();

                return true;
            }
        }

        return false;
    }
    #endregion Methods
}
