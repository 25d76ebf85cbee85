using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine stand-in anew, with the example's scenes and an empty save folder.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string SaveFolder = Directory.CreateTempSubdirectory().FullName;

    protected EngineTest()
    {
        Engine.Reset();
        Game.Language = "en";
        Game.LastChoosedWorld = 1;
        Game.AnyWindowActive = false;
        Application.dataPath = GameScenes.FindDataPath();
        Application.persistentDataPath = SaveFolder;
        GameScenes.Register();
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(SaveFolder, true);
    }

    /// <summary>
    /// Starts the game from the Loader scene, after giving the save these stars, and runs frames
    /// until the map has opened through the loading screen.
    /// </summary>
    protected static void StartGame(params (int world, int level, int stars)[] stars)
    {
        SceneManager.LoadScene(Scenes.Loader);
        foreach ((int world, int level, int count) in stars)
        {
            PlayerController.Instance.GetLevelState(world, level).IsOpen = true;
            PlayerController.Instance.GetLevelState(world, level).StarsCount = count;
        }
        Engine.RunFrames(40);
        Assert.Equal(Scenes.Map, ScenesController.GetActiveSceneName());
    }

    /// <summary>
    /// Loads a scene of the test's own, whose objects are all set before any of them wakes.
    /// </summary>
    protected static void LoadScene(Action build)
    {
        Engine.RegisterScene("Test", build);
        SceneManager.LoadScene("Test");
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
