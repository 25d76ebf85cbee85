/*
 * Map button for one level of the chosen world. Initialize reads the level's stored state from
 * PlayerController and uses it to set the state sprite, star row, localized name, preview image
 * and collider. LoadLevel runs only when the level and its world are open and no window is up; it
 * then records the level as current and starts loading the gameplay scene. Initialize must run
 * before LoadLevel, because LoadLevel reads the LevelData and WorldId that Initialize sets.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MapLevel : MonoBehaviour
{
    #region Variables
    [Space]
    [SerializeField]
    private int worldId;

    [Space]
    [SerializeField]
    private int id;

    [Space]
    [SerializeField]
    private LevelData levelData;

    [Space]
    [SerializeField]
    private Image mainImage;

    [Space]
    [SerializeField]
    private List<Sprite> levelStatesSprites;

    [Space]
    [SerializeField]
    private GameObject starsMainObject;

    [Space]
    [SerializeField]
    private List<GameObject> starsObjects;

    [Space]
    [SerializeField]
    private GameObject levelImageObject;

    [Space]
    [SerializeField]
    private TextMeshProUGUI levelNameText;

    [Space]
    [SerializeField]
    private TextMeshProUGUI levelNumberText;

    [Space]
    [SerializeField]
    private LocalizationModule localizationModule;

    [Space]
    [SerializeField]
    private BoxCollider2D collider2D;
    #endregion

    #region Properties
    public int WorldId
    {
        get
        {
            return worldId;
        }
        set
        {
            worldId = value;
        }
    }

    public int Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public LevelData LevelData
    {
        get
        {
            return levelData;
        }
        set
        {
            levelData = value;
        }
    }

    public Image MainImage
    {
        get
        {
            return mainImage;
        }
        set
        {
            mainImage = value;
        }
    }

    public List<Sprite> LevelStatesSprites
    {
        get
        {
            return levelStatesSprites;
        }
        set
        {
            levelStatesSprites = value;
        }
    }

    public GameObject StarsMainObject
    {
        get
        {
            return starsMainObject;
        }
        set
        {
            starsMainObject = value;
        }
    }

    public List<GameObject> StarsObjects
    {
        get
        {
            return starsObjects;
        }
        set
        {
            starsObjects = value;
        }
    }

    public GameObject LevelImageObject
    {
        get
        {
            return levelImageObject;
        }
        set
        {
            levelImageObject = value;
        }
    }

    public TextMeshProUGUI LevelNameText
    {
        get
        {
            return levelNameText;
        }
        set
        {
            levelNameText = value;
        }
    }

    public TextMeshProUGUI LevelNumberText
    {
        get
        {
            return levelNumberText;
        }
        set
        {
            levelNumberText = value;
        }
    }

    public LocalizationModule mLocalizationModule
    {
        get
        {
            return localizationModule;
        }
        set
        {
            localizationModule = value;
        }
    }

    public BoxCollider2D Collider2D
    {
        get
        {
            return collider2D;
        }
        set
        {
            collider2D = value;
        }
    }
    #endregion

    #region Methods
    public void Initialize()
    {
        // WorldId is overwritten from Game.LastChoosedWorld, so its inspector value is not used;
        // Id is kept as it is.
        WorldId = Game.LastChoosedWorld;
        LevelNumberText.text = Id.ToString();
        LevelData = PlayerController.Instance.GetLevelState(WorldId, Id);
        // WorldsData is indexed with WorldId - 1, so world ids start at 1. Sprite 0 means open
        // with no stars, sprite 2 means open with stars, and sprite 1 means locked, where locked
        // means the level or its world is closed. For example, an open level with 2 stars in an
        // open world shows sprite 2.
        MainImage.sprite = (LevelData.IsOpen && PlayerController.Instance.CurrentPlayerData.WorldsData[WorldId - 1].IsOpen) ? (LevelData.StarsCount == 0 ? LevelStatesSprites[0] : LevelStatesSprites[2]) : LevelStatesSprites[1];
        StarsMainObject.SetActive(LevelData.IsOpen && LevelData.StarsCount > 0 && PlayerController.Instance.CurrentPlayerData.WorldsData[WorldId - 1].IsOpen);
        // The name and the preview appear for any level with stars, even when its world is closed,
        // unlike the star row above.
        LevelNameText.gameObject.SetActive(LevelData.StarsCount > 0);

        if (LevelData.StarsCount > 0)
        {
            // For world 2, level 3 the key is world_2_level_3; the same key is also given to the
            // localization module.
            string key = "world_" + WorldId.ToString() + "_level_" + Id.ToString();
            mLocalizationModule.Key = key;
            LevelNameText.text = Localizator.GetText(key);
        }

        LevelImageObject.SetActive(LevelData.StarsCount > 0);

        if (LevelData.StarsCount > 0)
        {
            // Images are indexed by WorldId directly but by Id - 1 for the level.
            LevelImageObject.GetComponent<Image>().sprite =
                MapController.Instance.ImagesFromResources[WorldId][Id - 1];
        }

        // The collider changes only while a tutorial controller exists and no tutorial is running;
        // otherwise it keeps its current state.
        if (collider2D != null && TutorialController.Instance != null && !TutorialController.Instance.TutorialIsActive())
        {
            collider2D.enabled = LevelData.IsOpen;
        }

        // Turns on the first StarsCount star objects, so StarsObjects needs at least that many
        // entries; stars turned on earlier are not turned off here.
        for (int i = 0; i < LevelData.StarsCount; i++)
        {
            StarsObjects[i].SetActive(true);
        }
    }

    public void LoadLevel()
    {
        // Uses the same open checks as the sprite choice in Initialize, plus the check that no
        // window is open.
        if (!Game.AnyWindowActive && LevelData.IsOpen && PlayerController.Instance.CurrentPlayerData.WorldsData[WorldId - 1].IsOpen)
        {
            AudioController.PlaySound(AudioKey.Hit);
            MapController.Instance.LevelHolder.SetActive(false);

            // The current world and level are stored before the scene load starts.
            PlayerController.Instance.CurrentPlayerData.CurrentWorld = worldId;
            PlayerController.Instance.CurrentPlayerData.CurrentLevel = id;
            ScenesController.LoadSceneAsync(Scenes.Gameplay);
        }
    }
    #endregion

}
