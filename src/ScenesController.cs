/*
 * Static helpers for changing scenes that record the scene being left in LastActiveScene, either
 * loading directly or through the registered LoadingScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesController : MonoBehaviour
{
    private static string lastActiveScene;
    private static LoadingScreen loadingScreen;

    public static string LastActiveScene { get => lastActiveScene; set => lastActiveScene = value; }
    public static LoadingScreen LoadingScreen { get => loadingScreen; set => loadingScreen = value; }

    public static string GetActiveSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }

    public static bool isActiveScene(string value)
    {
       return GetActiveSceneName() == value;
    }

    public static void LoadScene(string value)
    {
        LastActiveScene = GetActiveSceneName();
        SceneManager.LoadScene(value);
    }
    /// <summary>
    /// LoadingScreen is null until LoadingScreen.Initialize registers itself, and that screen
    /// records LastActiveScene when the load starts.
    /// </summary>
    public static void LoadSceneAsync(string value)
    {
        LoadingScreen.Load(value);
    }
}
