/*
 * Drives a button's look by swapping its image sprite on pointer down, up, enter and exit, and
 * plays a click sound on each press. Two flags carry state between events: the hover flag decides
 * whether a release shows the hover or the normal sprite, and the pressed flag makes a pointer
 * that re-enters while still held show the pressed sprite. The disabled flag is set by Disabled
 * and cleared by Enabled, and while it is set every pointer handler does nothing. Pulsate is a
 * coroutine that callers start to make the button grow and shrink.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonState : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    #region variables
    [SerializeField]
    private Image buttonImage;
    [SerializeField]
    private Button currentButton;
    [Header("Sprites")]
    [SerializeField]
    private Sprite normal;
    [SerializeField]
    private Sprite hover;
    [SerializeField]
    private Sprite pressed;
    [SerializeField]
    private Sprite disable;

    [HideInInspector]
    private bool onNormal;
    [HideInInspector]
    private bool onHover;
    [HideInInspector]
    private bool onPressed;
    [HideInInspector]
    private bool onDisabled;
    #endregion

    #region properties
    public Image ButtonImage { get => buttonImage; set => buttonImage = value; }
    public Button CurrentButton { get => currentButton; set => currentButton = value; }
    public Sprite Normal { get => normal; set => normal = value; }
    public Sprite Hover { get => hover; set => hover = value; }
    public Sprite Pressed { get => pressed; set => pressed = value; }
    public Sprite Disable { get => disable; set => disable = value; }
    public bool OnNormal { get => onNormal; set => onNormal = value; }
    public bool OnHover { get => onHover; set => onHover = value; }
    public bool OnPressed { get => onPressed; set => onPressed = value; }
    public bool OnDisabled { get => onDisabled; set => onDisabled = value; }
    #endregion

    #region methods
    /// <summary>
    /// If the references are unassigned, they fall back to the Image and Button on the same object.
    /// </summary>
    private void Awake()
    {
        if (ButtonImage == null)
            ButtonImage = GetComponent<Image>();

        if (CurrentButton == null)
            CurrentButton = GetComponent<Button>();
    }

    /// <summary>
    /// Resets the sprite to match the disabled flag and clears hover, so a pointer that was inside
    /// when the object was hidden doesn't make the next release show the hover sprite.
    /// </summary>
    private void OnEnable()
    {
        ButtonImage.sprite = OnDisabled ? Disable : Normal;
        OnHover = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            ButtonImage.sprite = Pressed;
            OnPressed = true;

            AudioController.PlaySound(AudioKey.Click);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            if (OnHover)
                ButtonImage.sprite = Hover;
            else
                ButtonImage.sprite = Normal;

            OnPressed = false;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            if (OnPressed)
                ButtonImage.sprite = Pressed;
            else
                ButtonImage.sprite = Hover;

            OnHover = true;
        }
    }

    /// <summary>
    /// Leaving shows the normal sprite even while the button is held; the pressed flag stays set,
    /// so re-entering before release shows the pressed sprite again.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            ButtonImage.sprite = Normal;
            OnHover = false;
        }
    }

    public void Enabled()
    {
        OnPressed = false;
        OnHover = false;
        OnDisabled = false;

        if (ButtonImage != null)
            ButtonImage.sprite = normal;
        if (CurrentButton != null)
            CurrentButton.interactable = true;
    }

    public void Disabled()
    {
        ButtonImage.sprite = Disable;
        OnDisabled = true;

        if (CurrentButton != null)
            CurrentButton.interactable = false;
    }

    /// <summary>
    /// Loops forever, so it runs until the caller stops it or the object is deactivated.
    /// MoveTowards limits each step to 0.01 of straight-line distance: going from scale 1 to 1.1 on
    /// all three axes covers about 0.173, so each half of the pulse takes about 18 frames. The last
    /// step lands exactly on the target, which lets the equality check flip direction.
    /// </summary>
    public IEnumerator Pulsate()
    {
        bool _growing = true;
        while(true)
        {
            if(_growing)
            {
                if (gameObject.transform.localScale != new Vector3(1.1f,1.1f,1.1f))
                    gameObject.transform.localScale = Vector3.MoveTowards(gameObject.transform.localScale, new Vector3(1.1f, 1.1f, 1.1f), 0.01f);
                else
                    _growing = false;
            }
            else
            {
                if (gameObject.transform.localScale != new Vector3(1f, 1f, 1f))
                    gameObject.transform.localScale = Vector3.MoveTowards(gameObject.transform.localScale, new Vector3(1f, 1f, 1f), 0.01f);
                else
                    _growing = true;
            }

            yield return null;
        }
    }

    #endregion
}
