/*
 * A static string table for the current language, read from a strings.xml whose Row elements each
 * hold a key and a value. Initialize must run before any lookup. It rebuilds the table for
 * Game.Language, falling back to the English resource when that language has none, then renames
 * the game window through the Windows API.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Runtime.InteropServices;

public class Localizator
{
    #region variables
    static Dictionary<string, string> text = new Dictionary<string, string>();
    #endregion

    #region properties
    public static Dictionary<string, string> Text { get => text; set => text = value; }

    #endregion

    #region methods

    public static void Initialize()
    {
        Text = new Dictionary<string, string>();

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        XmlNodeList xmlNodeList;
        if (File.Exists($"{Application.dataPath}/Resources/Localization/{Game.Language}/strings.xml"))
            xmlDocument.Load($"{Application.dataPath}/Resources/Localization/{Game.Language}/strings.xml");                //Read for Editor
        else
        {
            TextAsset _textAsset = (TextAsset)(Resources.Load($"Localization/{Game.Language}/strings") ?? Resources.Load("Localization/en/strings"));                    //Read for Build
            xmlDocument.LoadXml(_textAsset.text);
        }

        xmlNodeList = xmlDocument.GetElementsByTagName("Row");
        // The key is the text inside a row's first child and the value is the text inside its last
        // child; empty keys are skipped, and for duplicate keys the first row wins.
        for(int i = 0; i < xmlNodeList.Count; i++)
        {
            string _keyName = xmlNodeList[i].FirstChild.FirstChild.InnerText;
            if (!Text.ContainsKey(_keyName) && _keyName.Length >= 1)
                Text.Add(_keyName, xmlNodeList[i].LastChild.FirstChild.InnerText);
        }
        SetWindowText(FindWindow(null, Application.productName), GetText("windowname_pc"));
    }

    public static string GetText(string key)
    {
        if (Text.ContainsKey(key))
            return Text[key];

        return key;
    }

    /// <summary>
    /// The symbol is placed into the regex pattern unescaped and followed by an optional dot: with
    /// symbol X and replace 5, "Level X." becomes "Level 5".
    /// </summary>
    public static string GetRegexText(string key, string symbol, string replace)
    {
        return Regex.Replace(GetText(key), "(" + symbol + "\\.?)", replace);
    }

    [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
    static extern System.IntPtr FindWindow(System.String lpClassName, System.String lpWindowName);

    [DllImport("user32.dll", EntryPoint = "SetWindowText", CharSet = CharSet.Unicode)]
    static extern bool SetWindowText(System.IntPtr hwnd, System.String lpString);
    #endregion
}
