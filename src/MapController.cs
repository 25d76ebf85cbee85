using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the map: its levels show their saved state, and its events fire once.
/// </summary>
public class MapController : MonoBehaviour
{
    #region Variables
    private static MapController instance;

    [SerializeField]
    private GameObject levelHolder;

    [SerializeField]
    private List<MapLevel> mapLevels;

    [SerializeField]
    private List<MapEvent> mapEvents;

    private List<List<Sprite>> imagesFromResources;
    #endregion

    #region Properties
    public static MapController Instance { get => instance; set => instance = value; }
    public GameObject LevelHolder { get => levelHolder; set => levelHolder = value; }
    public List<MapLevel> MapLevels { get => mapLevels; set => mapLevels = value; }
    public List<MapEvent> MapEvents { get => mapEvents; set => mapEvents = value; }

    /// <summary>
    /// Indexed [world id][level id - 1]; index 0 holds no world.
    /// </summary>
    public List<List<Sprite>> ImagesFromResources { get => imagesFromResources; set => imagesFromResources = value; }
    #endregion

    #region Methods
    #region Unity
    private void Awake()
    {
        Instance = this;
        ImagesFromResources = new List<List<Sprite>> { new List<Sprite>() };

        foreach (WorldData worldData in PlayerController.Instance.CurrentPlayerData.WorldsData)
        {
            List<Sprite> images = new List<Sprite>();

            foreach (LevelData levelData in worldData.LevelsData)
            {
                images.Add(Resources.Load<Sprite>("Levels/world_" + worldData.Id + "_level_" + levelData.Id));
            }

            ImagesFromResources.Add(images);
        }
    }

    private void Start()
    {
        for (int i = 0; i < MapLevels.Count; i++)
        {
            MapLevels[i].Initialize();
        }

        // An event that fired is marked achieved, so it fires once.
        for (int i = 0; i < MapEvents.Count; i++)
        {
            if (MapEvents[i].Intialize())
            {
                PlayerController.Instance.SetOtherEventState(MapEvents[i].OtherEventId, true);
            }
        }
    }
    #endregion
    #endregion
}
