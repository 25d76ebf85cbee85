/*
 * Localizes a list of TextMeshPro labels once on Start by asking each LocalizationModule to fetch
 * its text, so Localizator must already be initialized.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationController : MonoBehaviour
{
    #region variables
    [SerializeField]
    private List<LocalizationModule> localizationKeys;
    #endregion

    #region properties
    public List<LocalizationModule> LocalizationKeys { get => localizationKeys; set => localizationKeys = value; }
    #endregion

    #region methods
    void Start()
    {
        for(int i = 0; i < LocalizationKeys.Count; i++)
            LocalizationKeys[i].LocalizeText();
    }
    #endregion
}
