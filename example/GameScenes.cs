// The example's scenes, built in code as the game's scene files would hold them.
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class GameScenes
{
    public const int WorldsCount = 2;
    public const int LevelsCount = 5;

    /// <summary>
    /// src/, where the game's data lives, found upward from the program's folder.
    /// </summary>
    public static string FindDataPath()
    {
        DirectoryInfo folder = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(folder.FullName, "src", "Resources")))
            folder = folder.Parent;
        return Path.Combine(folder.FullName, "src");
    }

    public static void Register()
    {
        Engine.RegisterScene(Scenes.Loader, BuildLoader);
        Engine.RegisterScene(Scenes.Map, BuildMap);
        Engine.RegisterScene(Scenes.Gameplay, () => { });
    }

    private static T Make<T>(string name, Component parent = null, float x = 0, float y = 0) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject.AddComponent<T>();
    }

    private static Image MakeImage(string name, string sprite, Component parent = null, float x = 0, float y = 0)
    {
        Image image = Make<Image>(name, parent, x, y);
        image.sprite = new Sprite { name = sprite };
        return image;
    }

    /// <summary>
    /// A hidden window with a localized text.
    /// </summary>
    private static GameObject MakeWindow(string name, string key, Component parent = null)
    {
        LocalizationText localizationText = Make<LocalizationText>(name, parent);
        localizationText.Key = key;
        localizationText.LocalizableText = localizationText.gameObject.AddComponent<Text>();
        localizationText.gameObject.SetActive(false);
        return localizationText.gameObject;
    }

    private static void BuildLoader()
    {
        PlayerController player = Make<PlayerController>("PlayerController");
        player.WorldsCount = WorldsCount;
        player.LevelsCount = LevelsCount;

        AudioController audio = Make<AudioController>("AudioController");
        audio.AudioObjects = new AudioObject[3];
        foreach (AudioKey key in Enum.GetValues<AudioKey>())
        {
            AudioSource source = Make<AudioSource>(key.ToString(), audio);
            source.volume = 0.8f;
            audio.AudioObjects[(int)key] = new AudioObject { Key = key, Source = source };
        }

        LoadingScreen loadingScreen = Make<LoadingScreen>("LoadingScreen");
        loadingScreen.ProgressImage = MakeImage("Progress", "progress", loadingScreen);
        Make<LoaderController>("LoaderController").LoadingScreen = loadingScreen;
    }

    private static void BuildMap()
    {
        BackgroundController background = Make<BackgroundController>("Background");
        background.BackgroundImage = background.gameObject.AddComponent<Image>();
        background.Backgrounds = new List<Sprite> { new Sprite { name = "world_1" }, new Sprite { name = "world_2" } };

        TextMeshProUGUI title = Make<TextMeshProUGUI>("Title", null, 0, 300);
        title.gameObject.AddComponent<LocalizationController>().LocalizationKeys = new List<LocalizationModule>
        {
            new LocalizationModule { Key = "map_title", LocalizableMeshText = title, ToLowe = true }
        };

        TutorialController tutorial = Make<TutorialController>("TutorialController");
        tutorial.TutorialObject = new GameObject("Tutorial");
        tutorial.TutorialObject.SetActive(false);

        MapController map = Make<MapController>("MapController");
        map.LevelHolder = new GameObject("Levels");
        map.MapLevels = new List<MapLevel>();
        for (int id = 1; id <= LevelsCount; id++)
        {
            MapLevel level = Make<MapLevel>("Level" + id, map.LevelHolder.transform, id * 150 - 450, 100);
            level.Id = id;
            level.MainImage = level.gameObject.AddComponent<Image>();
            level.LevelStatesSprites = new List<Sprite> { new Sprite { name = "open" }, new Sprite { name = "locked" }, new Sprite { name = "starred" } };
            level.StarsMainObject = new GameObject("Level" + id + "Stars");
            level.StarsMainObject.transform.parent = level.transform;
            level.StarsObjects = new List<GameObject>();
            for (int star = 1; star <= 3; star++)
            {
                GameObject starObject = MakeImage("Level" + id + "Star" + star, "star", level.StarsMainObject.transform).gameObject;
                starObject.SetActive(false);
                level.StarsObjects.Add(starObject);
            }
            level.LevelImageObject = Make<Image>("Level" + id + "Image", level).gameObject;
            level.LevelNameText = Make<TextMeshProUGUI>("Level" + id + "Name", level);
            level.LevelNumberText = Make<TextMeshProUGUI>("Level" + id + "Number", level);
            level.mLocalizationModule = new LocalizationModule { LocalizableMeshText = level.LevelNameText };
            level.Collider2D = level.gameObject.AddComponent<BoxCollider2D>();
            level.gameObject.AddComponent<Button>().onClick.AddListener(level.LoadLevel);
            map.MapLevels.Add(level);
        }

        GameObject firstStarWindow = MakeWindow("FirstStarWindow", "first_star");
        MapEvent firstStar = new MapEvent { OtherEventId = 100, WorldToAchieved = 1, LevelToAchieved = 1, AchievedEvent = new UnityEvent() };
        firstStar.AchievedEvent.AddListener(() => firstStarWindow.SetActive(true));
        map.MapEvents = new List<MapEvent> { firstStar };

        PrecastObject landmark = MakeImage("Landmark", "landmark", null, 0, -200).gameObject.AddComponent<PrecastObject>();
        landmark.Id = 1;
        landmark.Animator = landmark.gameObject.AddComponent<Animator>();
        landmark.AssembleWindowObject = MakeWindow("AssembleWindow", "assemble_landmark", landmark);
        landmark.gameObject.AddComponent<Button>().onClick.AddListener(() => landmark.EnableAssembleWindow(true));
        landmark.PrecastObjectPartsFixedCountText = Make<TextMeshProUGUI>("LandmarkCount", landmark, 0, -60);
        landmark.ListBrokenObjects = new List<Image> { MakeImage("LandmarkBroken", "broken", landmark) };
        Image repaired = MakeImage("LandmarkRepaired", "repaired", landmark);
        repaired.color = new Color(1, 1, 1, 0);
        landmark.ListRepairedObjects = new List<Image> { repaired };
        landmark.PrecastObjectParts = new List<PrecastObjectPart>();

        PrecastObjects notices = new PrecastObjects { ListObjects = new GameObject[3] };
        for (int id = 1; id <= 3; id++)
        {
            PrecastObjectPart part = MakeImage("Part" + id, "part_" + id, landmark).gameObject.AddComponent<PrecastObjectPart>();
            part.Id = id;
            part.WorldIdToAvailable = 1;
            part.LevelIdToAvailable = id;
            part.PrecastObject = landmark;
            part.StartPosition = new Vector3(id * 100 - 200, -100);
            part.FinishPosition = new Vector3(id * 40 - 80, 0);
            SpriteRenderer outline = part.gameObject.AddComponent<SpriteRenderer>();
            outline.enabled = false;
            part.SpriteRenderers = new List<SpriteRenderer> { outline };
            part.gameObject.AddComponent<BoxCollider2D>();
            landmark.PrecastObjectParts.Add(part);
            notices.ListObjects[id - 1] = MakeWindow("Notice" + id, "new_part");
        }

        PrecastObjectArray precastObjectArray = Make<PrecastObjectArray>("PrecastObjectArray");
        Engine.SetField(precastObjectArray, "precastArrayObjects", new[] { landmark });
        Engine.SetField(precastObjectArray, "precastObjectsWindows", new[] { notices });
    }
}
