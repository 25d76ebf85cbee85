/*
 * Drives one assemblable object made of draggable PrecastObjectPart pieces. On Awake it reads its
 * saved assembled state. If assembled, it swaps the broken images for repaired ones and raises
 * AssembledEvent. If not, it places each part against the furthest open world and completed level,
 * and turns pulsing on when every part is available but some are unfixed. Parts call Check after
 * being fixed; when all parts are fixed, the object saves its state and raises AssemblingEvent.
 * UpdateText keeps the fixed/total counter current on both paths.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PrecastObject : MonoBehaviour
{
    #region Variables
    [Space]
    [SerializeField]
    private int id;

    [Space]
    [SerializeField]
    private bool isAssembled;

    [Space]
    [SerializeField]
    private Animator animator;

    [Space]
    [SerializeField]
    private GameObject assembleWindowObject;

    [Space]
    [SerializeField]
    private List<PrecastObjectPart> precastObjectParts;

    [Space]
    [SerializeField]
    private TMP_Text precastObjectPartsFixedCountText;

    [Space]
    [SerializeField]
    private List<Image> listBrokenObjects;

    [Space]
    [SerializeField]
    private List<Image> listRepairedObjects;

    [Space, Header("Events")]
    [SerializeField]
    private UnityEvent assemblingEvent;

    [Space]
    [SerializeField]
    private UnityEvent assembledEvent;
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

    public bool IsAssembled
    {
        get
        {
            return isAssembled;
        }
        set
        {
            isAssembled = value;
        }
    }

    public Animator Animator
    {
        get
        {
            return animator;
        }
        set
        {
            animator = value;
        }
    }

    public GameObject AssembleWindowObject
    {
        get
        {
            return assembleWindowObject;
        }
        set
        {
            assembleWindowObject = value;
        }
    }

    public List<PrecastObjectPart> PrecastObjectParts
    {
        get
        {
            return precastObjectParts;
        }
        set
        {
            precastObjectParts = value;
        }
    }

    public TMP_Text PrecastObjectPartsFixedCountText
    {
        get
        {
            return precastObjectPartsFixedCountText;
        }
        set
        {
            precastObjectPartsFixedCountText = value;
        }
    }

    public List<Image> ListBrokenObjects
    {
        get
        {
            return listBrokenObjects;
        }
        set
        {
            listBrokenObjects = value;
        }
    }

    public List<Image> ListRepairedObjects
    {
        get
        {
            return listRepairedObjects;
        }
        set
        {
            listRepairedObjects = value;
        }
    }

    public UnityEvent AssemblingEvent
    {
        get
        {
            return assemblingEvent;
        }
        set
        {
            assemblingEvent = value;
        }
    }

    public UnityEvent AssembledEvent
    {
        get
        {
            return assembledEvent;
        }
        set
        {
            assembledEvent = value;
        }
    }
    #endregion
    #region Methods
    private void Awake()
    {
        WorldData maxOpenWorld = PlayerController.Instance.GetMaxOpenWorld();
        LevelData maxCompleteLevel = PlayerController.Instance.GetMaxCompleteLevel(maxOpenWorld);

        // The saved state replaces the inspector value of isAssembled.
        IsAssembled = PlayerController.Instance.GetPrecastObjectState(Id).Achieved;

        if (!IsAssembled)
        {
            for (int i = 0; i < PrecastObjectParts.Count; i++)
            {
                PrecastObjectParts[i].Initialize(maxOpenWorld.Id, maxCompleteLevel.Id);
            }

            // CheckParts returns false only when all parts are available and at least one is
            // unfixed, and that is the only case that enables the animator.
            Pulsate(!CheckParts(maxOpenWorld.Id, maxCompleteLevel.Id));
        }
        else
        {
            HideBrokenObject();
            ViewRepairedObject();
            AssembledEvent.Invoke();
        }

        UpdateText();
    }

    public void HideBrokenObject()
    {
        for (int i = 0; i < ListBrokenObjects.Count; i++)
        {
            // Color is a struct, so it is copied, changed and assigned back; writing .color.a
            // directly on the property would not compile.
            Color color = ListBrokenObjects[i].color;
            color.a = 0.0f;
            ListBrokenObjects[i].color = color;
        }
    }

    public void ViewRepairedObject()
    {
        for (int i = 0; i < ListRepairedObjects.Count; i++)
        {
            Color color = ListRepairedObjects[i].color;
            color.a = 1.0f;
            ListRepairedObjects[i].color = color;
        }
    }

    /// <summary>
    /// Once the object is assembled this does nothing, so the window keeps whatever state it had.
    /// </summary>
    public void EnableAssembleWindow(bool value)
    {
        if (!IsAssembled)
        {
            AssembleWindowObject.SetActive(value);
        }
    }

    public void Check()
    {
        if (!IsAssembled)
        {
            // IsAssembled ends true only if every part is fixed: the first unfixed part sets it
            // false and stops the loop. An empty part list leaves it false.
            for (int i = 0; i < PrecastObjectParts.Count; i++)
            {
                if (PrecastObjectParts[i].IsFixed)
                {
                    IsAssembled = true;
                }
                else
                {
                    IsAssembled = false;
                    break;
                }
            }

            // The state is saved before AssemblingEvent is invoked; after this, the outer guard
            // makes later calls to Check return at once.
            if (IsAssembled)
            {
                PlayerController.Instance.SetPrecastObjectState(Id, true);
                AssemblingEvent.Invoke();
            }

            UpdateText();
        }
    }

    /// <summary>
    /// Counts available and fixed parts. Example: 3 parts, all available, with 2 fixed gives false;
    /// 3 parts with 2 available and 2 fixed gives true, and so does an empty list.
    /// </summary>
    public bool CheckParts(int maxOpenWorldId, int maxOpenLevelId)
    {
        int countFixedPart = 0;
        int countActivePart = 0;

        for (int i = 0; i < PrecastObjectParts.Count; i++)
        {
            if (PrecastObjectParts[i].IsActive(maxOpenWorldId, maxOpenLevelId))
            {
                countActivePart++;
            }

            if (PrecastObjectParts[i].IsFixed)
            {
                countFixedPart++;
            }
        }

        // Both later branches return true, so false comes only from this one case.
        if (countActivePart == PrecastObjectParts.Count && countFixedPart != PrecastObjectParts.Count)
        {
            return false;
        }
        else if (countActivePart == countFixedPart)
        {
            return true;
        }
        else
        {
            return true;
        }
    }

    public void UpdateText()
    {
        int count = 0;

        for (int i = 0; i < PrecastObjectParts.Count; i++)
        {
            if (PrecastObjectParts[i].IsFixed)
            {
                count++;
            }
        }

        // Shows fixed over total, for example 2/3, and counts every part in the list, including
        // parts hidden as unavailable.
        PrecastObjectPartsFixedCountText.text = count.ToString() + "/" + PrecastObjectParts.Count.ToString();
    }

    public void Pulsate(bool value)
    {
        // Pulsing is controlled only by enabling or disabling the Animator component.
        Animator.enabled = value;
    }
    #endregion
}
