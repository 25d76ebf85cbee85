/*
 * Applies the same pointer-driven state handling as ButtonState to every entry of a
 * DataButtonState list, so several images on one button change sprite together. The hover flag
 * chooses hover or normal on release. The pressed flag brings back the pressed sprites when the
 * pointer re-enters while held. The disabled flag is set by Disabled and cleared by Enabled, and
 * while it is set the pointer handlers do nothing. A press also plays the click sound, and Pulsate
 * is a separate coroutine that scales the object up and down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MultipleButtonState : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    #region variables
    [SerializeField]
    private Button button;
    [Space]
    [SerializeField]
    private List<DataButtonState> dataButttonsState;

    [Space]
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
    public Button Button { get => button; set => button = value; }
    public List<DataButtonState> DataButttonsState { get => dataButttonsState; set => dataButttonsState = value; }
    public bool OnNormal { get => onNormal; set => onNormal = value; }
    public bool OnHover { get => onHover; set => onHover = value; }
    public bool OnPressed { get => onPressed; set => onPressed = value; }
    public bool OnDisabled { get => onDisabled; set => onDisabled = value; }
    #endregion

    #region methods
    /// <summary>
    /// Only the Button falls back to a component on this object; the image list must be filled in
    /// the Inspector.
    /// </summary>
    private void Awake()
    {
        if (Button == null)
            Button = GetComponent<Button>();
    }

    /// <summary>
    /// Restores each image to the disabled or normal sprite to match the flag, and clears hover,
    /// which could still be set if the object was hidden with the pointer over it.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < DataButttonsState.Count; i++)
            if (OnDisabled)
                DataButttonsState[i].SetDisableState();
            else
                DataButttonsState[i].SetNormalState();

        OnHover = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            for (int i = 0; i < DataButttonsState.Count; i++)
                DataButttonsState[i].SetPressedState();

            OnPressed = true;

            AudioController.PlaySound(AudioKey.Click);
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            if (OnHover)
            {
                for (int i = 0; i < DataButttonsState.Count; i++)
                    DataButttonsState[i].SetHoverState();
            }
            else
            {
                for (int i = 0; i < DataButttonsState.Count; i++)
                    DataButttonsState[i].SetNormalState();
            }

            OnPressed = false;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            if (OnPressed)
            {
                for (int i = 0; i < DataButttonsState.Count; i++)
                    DataButttonsState[i].SetPressedState();
            }
            else
            {
                for (int i = 0; i < DataButttonsState.Count; i++)
                    DataButttonsState[i].SetHoverState();
            }

            OnHover = true;
        }
    }

    /// <summary>
    /// Exit shows the normal sprites even during a press; the pressed flag stays set, so
    /// re-entering before release brings the pressed sprites back.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!OnDisabled)
        {
            for (int i = 0; i < DataButttonsState.Count; i++)
                DataButttonsState[i].SetNormalState();

            OnHover = false;
        }
    }

    public void Enabled()
    {
        for (int i = 0; i < DataButttonsState.Count; i++)
            DataButttonsState[i].SetNormalState();

        OnPressed = false;
        OnHover = false;
        OnDisabled = false;

        if (Button != null)
            Button.interactable = true;
    }

    /// <summary>
    /// Unlike Enabled, this leaves the pressed and hover flags as they are.
    /// </summary>
    public void Disabled()
    {
        for (int i = 0; i < DataButttonsState.Count; i++)
            DataButttonsState[i].SetDisableState();

        OnDisabled = true;

        if (Button != null)
            Button.interactable = false;
    }

    /// <summary>
    /// Runs until it is stopped or the object is disabled, moving the scale at most 0.01 per frame
    /// between 1 and 1.1 on every axis. That is about 18 frames each way, since the diagonal
    /// distance is about 0.173. MoveTowards lands exactly on the end point, which lets the equality
    /// test flip direction.
    /// </summary>
    public IEnumerator Pulsate()
    {
        bool _growing = true;
        while (true)
        {
            if (_growing)
            {
                if (gameObject.transform.localScale != new Vector3(1.1f, 1.1f, 1.1f))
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
