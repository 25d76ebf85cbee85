/*
 * A serializable entry that links a localization key to a TextMeshPro label; LocalizeText looks
 * the key up in Localizator and writes the result into the label.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class LocalizationModule
{
    #region variables
    [SerializeField]
    private string key;
    [SerializeField]
    private TextMeshProUGUI localizableMeshText;
    [SerializeField]
    private bool toLower;
    #endregion

    #region properties
    public string Key { get => key; set => key = value; }
    public TextMeshProUGUI LocalizableMeshText { get => localizableMeshText; set => localizableMeshText = value; }
    public bool ToLowe { get => toLower; set => toLower = value; }
    #endregion

    #region methods
    public void LocalizeText()
    {
        string _tempString = Localizator.GetText(Key);
        if (ToLowe)
            _tempString = _tempString.ToUpper();

        // A missing key comes back as the key itself, and a missing label is skipped without an
        // error.
        if (LocalizableMeshText != null)
            LocalizableMeshText.SetText(_tempString);
    }
    #endregion
}
