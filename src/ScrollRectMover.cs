/*
 * Moves a ScrollRect's content by code: back to the position saved in Awake, straight to a target,
 * or smoothly through a coroutine. The content's x position at Awake is kept as a limit, and each
 * move clamps its coordinate to plus or minus that value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectMover : MonoBehaviour
{
    #region variables
    [SerializeField]
    private ScrollRect scrollRect;
    [HideInInspector]
    private float scrollRectBaseLenght;
    [SerializeField]
    private Vector3 scrollRectBasePosition;
    #endregion

    #region properties
    public ScrollRect ScrollRect { get => scrollRect; set => scrollRect = value; }
    public float ScrollRectBaseLenght { get => scrollRectBaseLenght; set => scrollRectBaseLenght = value; }
    public Vector3 ScrollRectBasePosition { get => scrollRectBasePosition; set => scrollRectBasePosition = value; }
    #endregion

    #region methods
    private void Awake()
    {
        ScrollRectBasePosition = scrollRect.content.transform.localPosition;
        ScrollRectBaseLenght = scrollRect.content.transform.localPosition.x;
    }

    public void ScrollToBase()
    {
        ScrollRect.content.transform.localPosition = ScrollRectBasePosition;
    }

    /// <summary>
    /// Converts the target's world position into content space and negates y. With a limit of 300
    /// and a target at local y -500, content y becomes 300 (500 clamped) and x becomes 0.
    /// </summary>
    public void ScrollTo(RectTransform targetTransform)
    {
        Vector2 _targetPosition = ScrollRect.content.transform.InverseTransformPoint(targetTransform.position);
        ScrollRect.content.localPosition = new Vector2(0, Mathf.Clamp(-_targetPosition.y, -ScrollRectBaseLenght, ScrollRectBaseLenght));
    }

    public void ScrollTo(Vector3 targetPosition)
    {
        ScrollRect.content.localPosition = new Vector2(0, Mathf.Clamp(targetPosition.y, -ScrollRectBaseLenght, ScrollRectBaseLenght));
    }

    /// <summary>
    /// Stopping all coroutines first leaves only one movement running, but it also stops any other
    /// coroutine started on this component.
    /// </summary>
    public void MoveTo(RectTransform targetTransform)
    {
        StopAllCoroutines();
        StartCoroutine(MoveToTarget(-ScrollRect.content.transform.InverseTransformPoint(targetTransform.position)));
    }

    public void MoveTo(Vector3 targetPosition)
    {
        StopAllCoroutines();
        StartCoroutine(MoveToTarget(targetPosition));
    }

    /// <summary>
    /// Moves only along x, with y forced to 0. The interpolation value grows by 5 per second, so a
    /// move takes about 0.2 s, and because Lerp clamps it at 1 the position reaches the target
    /// exactly and the loop ends.
    /// </summary>
    private IEnumerator MoveToTarget(Vector3 targetPosition)
    {
        Vector3 _tempBasePosition = ScrollRect.content.localPosition;
        Vector3 _tempTargetPosition = new Vector2(Mathf.Clamp(targetPosition.x, -ScrollRectBaseLenght, ScrollRectBaseLenght), 0);

        float _tempTime = 0;
        while (ScrollRect.content.localPosition != _tempTargetPosition)
        {
            ScrollRect.content.localPosition = Vector3.Lerp(_tempBasePosition, _tempTargetPosition, _tempTime);
            _tempTime += Time.deltaTime * 5f;

            yield return null;
        }
    }
    #endregion

}
