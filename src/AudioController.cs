using UnityEngine;

/// <summary>
/// Plays the game's sounds in every scene.
/// </summary>
public class AudioController : MonoBehaviour
{
    #region Variables
    private static AudioController instance;

    [SerializeField]
    private AudioObject[] audioObjects;
    #endregion

    #region Properties
    public static AudioController Instance { get => instance; set => instance = value; }
    public AudioObject[] AudioObjects { get => audioObjects; set => audioObjects = value; }
    #endregion

    #region Methods
    #region Unity
    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);

        // AudioObject is a struct, so each is initialized in place in the array, not on a copy.
        for (int i = 0; i < AudioObjects.Length; i++)
        {
            AudioObjects[i].Initialize();
        }
    }
    #endregion

    public static void PlaySound(AudioKey key)
    {
        for (int i = 0; i < Instance.AudioObjects.Length; i++)
        {
            if (Instance.AudioObjects[i].Key == key)
            {
                Instance.AudioObjects[i].Source.Play();
                return;
            }
        }
    }
    #endregion
}
