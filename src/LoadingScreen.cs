/*
 * A persistent loading screen that loads a scene asynchronously while a progress image fills, then
 * lets the scene activate. Initialize must run first: it hooks the scene-loaded callback,
 * registers this instance with ScenesController and marks the loader ready. Load starts the
 * operation with activation held back, Update schedules Activate once both the fill animation and
 * the load are done, and OnSceneLoaded hides the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
    #region variables
    private AsyncOperation asyncLoading;
    [SerializeField]
    private float animationTime = 2.5f;
    [SerializeField]
    private float destroyTime = 0.25f;
    [SerializeField]
    private bool loading;
    [SerializeField]
    private Image progressImage;
    #endregion

    #region properties
    public AsyncOperation AsyncLoading { get => asyncLoading; set => asyncLoading = value; }
    public float AnimationTime { get => animationTime; set => animationTime = value; }
    public float DestroyTime { get => destroyTime; set => destroyTime = value; }
    public bool Loading { get => loading; set => loading = value; }
    public Image ProgressImage { get => progressImage; set => progressImage = value; }

    #endregion

    #region methods
    public void Initialize()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;

        ScenesController.LoadingScreen = this;
        DontDestroyOnLoad(gameObject);
        LoaderController.Instance.LoadingScreenReady = true;
    }

    void Update()
    {
        if (AnimationTime > 0)
        {
            ProgressImage.fillAmount += Time.deltaTime;
            AnimationTime -= Time.deltaTime;
        }
        else
        {
            // While activation is held back, Unity reports progress stopping at 0.9, so that value
            // means the data is loaded; the IsInvoking check keeps one pending Activate instead of
            // scheduling one every frame.
            if (AsyncLoading.progress >= 0.9f && Loading && !IsInvoking("Activate"))
                Invoke("Activate", DestroyTime);
        }

    }

    public void Load(string value = null)
    {
        if (!Loading)
        {
            Loading = true;
            ProgressImage.fillAmount = 0;
            gameObject.SetActive(true);

            AsyncLoading = SceneManager.LoadSceneAsync(value);
            AsyncLoading.allowSceneActivation = false;

            ScenesController.LastActiveScene = ScenesController.GetActiveSceneName();
        }
    }

    /// <summary>
    /// Resets the animation time to 1.5, so by default only the first load uses the serialized 2.5
    /// seconds.
    /// </summary>
    private void Activate()
    {
        AnimationTime = 1.5f;
        AsyncLoading.allowSceneActivation = true;
        Loading = false;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        gameObject.SetActive(false);
        Resources.UnloadUnusedAssets();
    }
    #endregion
}
