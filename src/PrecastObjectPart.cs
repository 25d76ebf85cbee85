/*
 * A draggable piece of a PrecastObject. Initialize hides the piece when it is not yet available;
 * otherwise it places the piece at its finish or start position according to its saved fixed
 * state. While the piece is unfixed, pressing the mouse on it starts a drag that follows the
 * pointer. Releasing near FinishPosition fixes the piece, tells the owning PrecastObject to
 * recheck assembly and saves the state; releasing anywhere else sends it back to StartPosition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class PrecastObjectPart : MonoBehaviour
{
    #region Variables
    [Space]
    [SerializeField]
    private int id;

    [Space]
    [SerializeField]
    private int worldIdToAvailable;

    [Space]
    [SerializeField]
    private int levelIdToAvailable;

    [Space]
    [SerializeField]
    private bool isFixed;

    [Space]
    [SerializeField]
    private bool isMoving;

    [Space]
    [SerializeField]
    private PrecastObject precastObject;

    [Space]
    [SerializeField]
    private List<SpriteRenderer> spriteRenderers;

    [Space]
    [SerializeField]
    private Vector3 startPosition;

    [Space]
    [SerializeField]
    private Vector3 finishPosition;

    [Space]
    [SerializeField]
    private UnityEvent fixedEvent;

    /// <summary>
    /// Private and without SerializeField, so it is runtime-only and set afresh on each mouse
    /// press.
    /// </summary>
    [Space, HideInInspector]
    private Vector3 offsetPosition;
    #endregion

    #region Properties
    public int Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public int WorldIdToAvailable
    {
        get
        {
            return worldIdToAvailable;
        }
        set
        {
            worldIdToAvailable = value;
        }
    }

    public int LevelIdToAvailable
    {
        get
        {
            return levelIdToAvailable;
        }
        set
        {
            levelIdToAvailable = value;
        }
    }

    public bool IsFixed
    {
        get
        {
            return isFixed;
        }
        set
        {
            isFixed = value;
        }
    }

    public bool IsMoving
    {
        get
        {
            return isMoving;
        }
        set
        {
            isMoving = value;
        }
    }

    public PrecastObject PrecastObject
    {
        get
        {
            return precastObject;
        }
        set
        {
            precastObject = value;
        }
    }

    public List<SpriteRenderer> SpriteRenderers
    {
        get
        {
            return spriteRenderers;
        }
        set
        {
            spriteRenderers = value;
        }
    }

    public Vector3 StartPosition
    {
        get
        {
            return startPosition;
        }
        set
        {
            startPosition = value;
        }
    }

    public Vector3 FinishPosition
    {
        get
        {
            return finishPosition;
        }
        set
        {
            finishPosition = value;
        }
    }

    public UnityEvent FixedEvent
    {
        get
        {
            return fixedEvent;
        }
        set
        {
            fixedEvent = value;
        }
    }


    public Vector3 OffsetPosition
    {
        get
        {
            return offsetPosition;
        }
        set
        {
            offsetPosition = value;
        }
    }
    #endregion
    #region Methods
    public void Initialize(int lastOpenWorldId, int lastOpenLevelId)
    {
        if (IsActive(lastOpenWorldId, lastOpenLevelId))
        {
            // Only available parts read their saved state; unavailable ones keep the inspector
            // value of isFixed.
            IsFixed = PlayerController.Instance.GetPrecastObjectPartState(Id).Achieved;

            if (IsFixed)
            {
                transform.localPosition = FinishPosition;
                FixedEvent.Invoke();
            }
            else
            {
                transform.localPosition = StartPosition;
            }
        }
        else
        {
            // Deactivating stops its Update and mouse callbacks, but the part stays in its owner's
            // lists and counts.
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A part is active once the last open world is past its world, or is its world and the level
    /// reached is at least its level. For example, world 2, level 3 against a part needing world 1,
    /// level 5 gives true.
    /// </summary>
    public bool IsActive(int lastOpenWorldId, int lastOpenLevelId)
    {
        return lastOpenWorldId > WorldIdToAvailable || (lastOpenWorldId == WorldIdToAvailable && lastOpenLevelId >= LevelIdToAvailable);
    }
    #region Unity
    private void Update()
    {
        if (IsMoving && !IsFixed)
        {
            // The offset stored in OnMouseDown keeps the grabbed point under the pointer, in the
            // same units as Input.mousePosition.
            transform.localPosition = Input.mousePosition + OffsetPosition;
        }
    }

    /// <summary>
    /// Unity calls this and OnMouseUp only for objects that have a collider.
    /// </summary>
    private void OnMouseDown()
    {
        if (!IsFixed)
        {
            IsMoving = true;

            for (int i = 0; i < SpriteRenderers.Count; i++)
            {
                SpriteRenderers[i].enabled = true;
            }

            // Example: a part at (100, 50) pressed at pointer (120, 60) gives offset (-20, -10),
            // so Update keeps it 20 left of and 10 below the pointer.
            OffsetPosition = transform.localPosition - Input.mousePosition;
        }
    }

    private void OnMouseUp()
    {
        if (!IsFixed)
        {
            IsMoving = false;

            for (int i = 0; i < SpriteRenderers.Count; i++)
            {
                SpriteRenderers[i].enabled = false;
            }

            // Distance is measured in local position units; for example, a release 20 units from
            // FinishPosition snaps and fixes the part, while 30 units sends it back.
            if (Vector3.Distance(transform.localPosition, FinishPosition) <= 25.0f)
            {
                // IsFixed is set before PrecastObject.Check, which reads every part's IsFixed to
                // decide whether the object is assembled.
                IsFixed = true;
                transform.localPosition = FinishPosition;
                FixedEvent.Invoke();
                PrecastObject.Check();
                AudioController.PlaySound(AudioKey.ColorComplete);
                // The part state is saved after Check, so when this is the last part, the object's
                // assembled state is saved first.
                PlayerController.Instance.SetPrecastObjectPartState(Id, true);

            }
            else
            {
                IsFixed = false;
                transform.localPosition = StartPosition;
            }
        }
    }
    #endregion
    #endregion
}
