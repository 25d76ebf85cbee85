/*
 * Shows the background sprite for the player's current world whenever the object starts or is
 * enabled again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BackgroundController : MonoBehaviour
{
    #region variables
    [SerializeField]
    private Image bakcgroundImage;
    [SerializeField]
    private List<Sprite> backgrounds;
    #endregion

    #region properties
    public Image BackgroundImage { get => bakcgroundImage; set => bakcgroundImage = value; }
    public List<Sprite> Backgrounds { get => backgrounds; set => backgrounds = value; }

    #endregion

    #region methods
    void Start()
    {
        // CurrentWorld counts from 1, so world 1 uses Backgrounds[0] and world 3 uses
        // Backgrounds[2].
        BackgroundImage.sprite = Backgrounds[PlayerController.Instance.CurrentPlayerData.CurrentWorld - 1];
    }

    /// <summary>
    /// Runs on every activation, so coming back to this screen after a world change picks up the
    /// new sprite; on the first activation it runs before Start.
    /// </summary>
    private void OnEnable() {
        BackgroundImage.sprite = Backgrounds[PlayerController.Instance.CurrentPlayerData.CurrentWorld - 1];
    }
    #endregion
}
