using UnityEngine;

/// <summary>
/// The game's start, in the Loader scene: it readies the texts and the loading screen, then opens the map.
/// </summary>
public class LoaderController : MonoBehaviour
{
    #region Variables
    private static LoaderController instance;

    [SerializeField]
    private LoadingScreen loadingScreen;

    private bool loadingScreenReady;
    #endregion

    #region Properties
    public static LoaderController Instance { get => instance; set => instance = value; }
    public LoadingScreen LoadingScreen { get => loadingScreen; set => loadingScreen = value; }
    public bool LoadingScreenReady { get => loadingScreenReady; set => loadingScreenReady = value; }
    #endregion

    #region Methods
    #region Unity
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The map is loaded here once only: a second load would never complete and would block every later one.
    /// </summary>
    private void Start()
    {
        Localizator.Initialize();
        LoadingScreen.Initialize();

        if (LoadingScreenReady)
        {
            ScenesController.LoadSceneAsync(Scenes.Map);
        }
    }
    #endregion
    #endregion
}
