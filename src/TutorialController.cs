using UnityEngine;

/// <summary>
/// The map's tutorial. While its object shows, the level colliders are left as the tutorial sets them.
/// </summary>
public class TutorialController : MonoBehaviour
{
    #region Variables
    private static TutorialController instance;

    [SerializeField]
    private GameObject tutorialObject;
    #endregion

    #region Properties
    public static TutorialController Instance { get => instance; set => instance = value; }
    public GameObject TutorialObject { get => tutorialObject; set => tutorialObject = value; }
    #endregion

    #region Methods
    #region Unity
    private void Awake()
    {
        Instance = this;
    }
    #endregion

    public bool TutorialIsActive()
    {
        return TutorialObject.activeInHierarchy;
    }
    #endregion
}
