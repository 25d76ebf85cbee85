/*
 * A component version of LocalizationModule for a legacy UI Text. It fills the label from
 * Localizator on Start, and LocalizeText can be called again later to refresh it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
    #region variables
    [SerializeField]
    private string key;
    [SerializeField]
    private Text localizableText;
    [SerializeField]
    private bool toLower;
    #endregion

    #region properties
    public string Key { get => key; set => key = value; }
    public Text LocalizableText { get => localizableText; set => localizableText = value; }
    public bool ToLowe { get => toLower; set => toLower = value; }
    #endregion

    #region methods
    void Start()
    {
        LocalizeText();
    }

    public void LocalizeText()
    {
        string _tempString = Localizator.GetText(Key);
        if (ToLowe)
            _tempString = _tempString.ToUpper();

        // An unassigned label is skipped, and a key that isn't in the table shows as the key
        // itself.
        if (LocalizableText != null)
            LocalizableText.text = _tempString;
    }
    #endregion

}
