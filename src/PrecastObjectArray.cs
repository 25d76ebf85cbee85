/*
 * At startup, reveals newly earned parts. For each precast object it finds the first part whose
 * unlock level is finished and whose matching stored event is not yet recorded. If that part is
 * not yet fixed, it shows the part's window object. It then records the event so that part is not
 * handled again.
 */
using UnityEngine;

public class PrecastObjectArray : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private PrecastObject[] precastArrayObjects;

    [SerializeField]
    private PrecastObjects[] precastObjectsWindows;
    #endregion

    #region Properties
    private PrecastObject[] PrecastArrayObjects
    {
        get
        {
            return precastArrayObjects;
        }
        set
        {
            precastArrayObjects = value;
        }
    }

    private PrecastObjects[] PrecastObjectsWindows
    {
        get
        {
            return precastObjectsWindows;
        }
        set
        {
            precastObjectsWindows = value;
        }
    }
    #endregion
    #region Methods
    #region Unity
    private void Awake()
    {
        int precastObjectPartCount;
        int precastArrayObjectsLenght = PrecastArrayObjects.Length;
        int worldIdToAvailable, levelIdToAvailable;
        LevelData levelData = null;

        for (int i = 0; i < precastArrayObjectsLenght; i++)
        {
            // PrecastObjectsWindows is paired with PrecastArrayObjects by index i, and each
            // ListObjects with that object's parts by index j, so their lengths must cover all the
            // parts.
            precastObjectPartCount = PrecastArrayObjects[i].PrecastObjectParts.Count;

            for (int j = 0; j < precastObjectPartCount; j++)
            {
                worldIdToAvailable = PrecastArrayObjects[i].PrecastObjectParts[j].WorldIdToAvailable;
                levelIdToAvailable = PrecastArrayObjects[i].PrecastObjectParts[j].LevelIdToAvailable;
                levelData = PlayerController.Instance.GetLevelState(worldIdToAvailable, levelIdToAvailable);

                if (levelData.IsOpen && levelData.StarsCount > 0)
                {
                    // The part Id serves as both the other-event id and the part-state id.
                    int id = PrecastArrayObjects[i].PrecastObjectParts[j].Id;
                    OtherEventData otherEventData = PlayerController.Instance.GetOtherEvent(id);

                    if (!otherEventData.Achieved)
                    {
                        PrecastObjectPartState precastObjectPartState = PlayerController.Instance.GetPrecastObjectPartState(id);

                        if (!precastObjectPartState.Achieved)
                        {
                            PrecastObjectsWindows[i].ListObjects[j].gameObject.SetActive(true);
                        }

                        PlayerController.Instance.SetOtherEventState(id, true);

                        // Only one part per precast object is handled per Awake. Example: with
                        // part A recorded, part B finished but unrecorded, and part C also
                        // finished, B is handled now and C on a later Awake.
                        break;
                    }
                }
            }
        }
    }
    #endregion
    #endregion
}
