using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the player's save across scenes. The save is PlayerData as JSON, encrypted into one file in
/// Application.persistentDataPath; each Set... writes it.
/// </summary>
public class PlayerController : MonoBehaviour
{
    #region Variables
    private const string SaveFileName = "player.sav";
    private static PlayerController instance;

    [SerializeField]
    private int worldsCount;

    [SerializeField]
    private int levelsCount;

    [SerializeField]
    private PlayerData currentPlayerData;
    #endregion

    #region Properties
    public static PlayerController Instance { get => instance; set => instance = value; }
    public int WorldsCount { get => worldsCount; set => worldsCount = value; }
    public int LevelsCount { get => levelsCount; set => levelsCount = value; }
    public PlayerData CurrentPlayerData { get => currentPlayerData; set => currentPlayerData = value; }
    private string SavePath => Path.Combine(Application.persistentDataPath, SaveFileName);
    #endregion

    #region Methods
    #region Unity
    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Load();
    }
    #endregion

    /// <summary>
    /// Reads the save, or starts a new player when there is none: world 1 and its level 1 open.
    /// </summary>
    public void Load()
    {
        if (File.Exists(SavePath))
        {
            CurrentPlayerData = JsonUtility.FromJson<PlayerData>(Decrypter.Decrypt(File.ReadAllText(SavePath)));
            return;
        }

        CurrentPlayerData = new PlayerData { CurrentWorld = 1 };

        for (int i = 1; i <= WorldsCount; i++)
        {
            WorldData worldData = new WorldData { Id = i, IsOpen = i == 1 };

            for (int j = 1; j <= LevelsCount; j++)
            {
                worldData.LevelsData.Add(new LevelData { Id = j, IsOpen = i == 1 && j == 1 });
            }

            CurrentPlayerData.WorldsData.Add(worldData);
        }
    }

    public void Save()
    {
        File.WriteAllText(SavePath, Encrypter.Encrypt(JsonUtility.ToJson(CurrentPlayerData)));
    }

    public LevelData GetLevelState(int worldId, int levelId)
    {
        return CurrentPlayerData.WorldsData[worldId - 1].LevelsData[levelId - 1];
    }

    public WorldData GetMaxOpenWorld()
    {
        WorldData maxOpenWorld = null;

        foreach (WorldData worldData in CurrentPlayerData.WorldsData)
        {
            if (worldData.IsOpen && (maxOpenWorld == null || worldData.Id > maxOpenWorld.Id))
            {
                maxOpenWorld = worldData;
            }
        }

        return maxOpenWorld;
    }

    /// <summary>
    /// The world's level with the highest id and at least one star, or a level with Id 0 if none has.
    /// </summary>
    public LevelData GetMaxCompleteLevel(WorldData worldData)
    {
        LevelData maxCompleteLevel = new LevelData();

        foreach (LevelData levelData in worldData.LevelsData)
        {
            if (levelData.StarsCount > 0 && levelData.Id > maxCompleteLevel.Id)
            {
                maxCompleteLevel = levelData;
            }
        }

        return maxCompleteLevel;
    }

    public OtherEventData GetOtherEvent(int id)
    {
        return GetAchievedObject(CurrentPlayerData.OtherEventsData, id);
    }

    public void SetOtherEventState(int id, bool achieved)
    {
        GetOtherEvent(id).Achieved = achieved;
        Save();
    }

    public PrecastObjectPartState GetPrecastObjectPartState(int id)
    {
        return GetAchievedObject(CurrentPlayerData.PrecastObjectPartsState, id);
    }

    public void SetPrecastObjectPartState(int id, bool achieved)
    {
        GetPrecastObjectPartState(id).Achieved = achieved;
        Save();
    }

    public AchievedObject GetPrecastObjectState(int id)
    {
        return GetAchievedObject(CurrentPlayerData.PrecastObjectsState, id);
    }

    public void SetPrecastObjectState(int id, bool achieved)
    {
        GetPrecastObjectState(id).Achieved = achieved;
        Save();
    }

    /// <summary>
    /// An id not yet in the save gets a new entry, not achieved.
    /// </summary>
    private static T GetAchievedObject<T>(List<T> achievedObjects, int id) where T : AchievedObject, new()
    {
        T achievedObject = achievedObjects.Find(item => item.Id == id);

        if (achievedObject == null)
        {
            achievedObject = new T { Id = id };
            achievedObjects.Add(achievedObject);
        }

        return achievedObject;
    }
    #endregion
}
