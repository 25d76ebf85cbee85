/*
 * A serializable bundle of one Image and its four state sprites, used by MultipleButtonState so
 * that several images on a button change state together. Each method only swaps the sprite and
 * nothing here records the current state, so the caller tracks it. The Image must be assigned
 * before any method is called.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DataButtonState
{
    #region variables
    [SerializeField]
    private Image image;
    [Space]
    [Header("Sprites")]
    [SerializeField]
    private Sprite normal;
    [SerializeField]
    private Sprite hover;
    [SerializeField]
    private Sprite pressed;
    [SerializeField]
    private Sprite disable;
    #endregion

    #region properties
    public Image Image { get => image; set => image = value; }
    public Sprite Normal { get => normal; set => normal = value; }
    public Sprite Hover { get => hover; set => hover = value; }
    public Sprite Pressed { get => pressed; set => pressed = value; }
    public Sprite Disable { get => disable; set => disable = value; }
    #endregion

    #region methods
    public void SetNormalState()
    {
        Image.sprite = Normal;
    }

    public void SetHoverState()
    {
        Image.sprite = Hover;
    }

    public void SetPressedState()
    {
        Image.sprite = Pressed;
    }

    public void SetDisableState()
    {
        Image.sprite = Disable;
    }
    #endregion
}
