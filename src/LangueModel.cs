/*
 * Singleton that owns the current language code and the localized text. The constructor reads the
 * saved code from PlayerPrefs and falls back to the system language. Init chooses the default font
 * for that code and loads two XML assets. One fills the table used by Translation, and the other
 * is handed to FairyGUI as the UI strings source. ChangeLangue only stores a new code, so Init
 * must follow it, as LangueWindow does before asking the lobby to reload its UI packages.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

public sealed class LangueModel
{
    public const string PREFS_KEY_LANGUE = "langue_code";

    static readonly LangueModel _inst;
    
    static LangueModel() {
        _inst = new LangueModel();
    }
    
    /// <summary>
    /// Maps each element's original attribute to its text; it is cleared and refilled whenever the
    /// _code asset loads.
    /// </summary>
    private Dictionary<string, string> _dicCodeText = new Dictionary<string, string>();
    
    private LangueModel()
    {
        langueCode = PlayerPrefs.GetString(PREFS_KEY_LANGUE, LangueTool.GetSystemDefaultLangue()); //默认采用系统语言
    }
   
    public static LangueModel inst
    {
        get { return _inst; }
    }

    public string langueCode
    {
        get;
        private set;
    }

    public void Init()
    {
        switch (langueCode)
        {
            case "ru":
                UIConfig.defaultFont = "constan"; //俄文字体constan
                break;
            case "en_US":
            case "pt":
            case "es":
                UIConfig.defaultFont = "SquadaOne-Regular";
                break;
            default:
                // zh_CN and any unlisted code clear the default font name.
                UIConfig.defaultFont = string.Empty;
                break;
        }

        LoadLangue();
    }

    /// <summary>
    /// 读取语言
    /// </summary>
    private void LoadLangue() {
        LoadLangueText();
        LoadUIText();
    }

    /// <summary>
    /// 读取语言文字
    /// </summary>
    private void LoadLangueText()
    {
        AssetManager.LoadResource<TextAsset>("Langue/" + langueCode + "_code", delegate(TextAsset textAsset) {
            if (textAsset == null)
            {
                Debug.LogError("un find langue code text @" + langueCode);
                return;
            }

            _dicCodeText.Clear();

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external entities and DTDs are not fetched during parsing.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(textAsset.text);
            // The document's last child is taken as the root, which skips a leading XML
            // declaration or comments.
            XmlNode rootXmlNode = xmlDoc.LastChild;
            foreach (XmlNode childNode in rootXmlNode.ChildNodes)
            {
                if (childNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                XmlElement childElement = (XmlElement)childNode;
                string value = childElement.FirstChild.Value;
                // Dictionary.Add throws on a repeated key, so every original value must be unique
                // in the file, and at most one element may lack the attribute.
                string key = childElement.HasAttribute("original") ? childElement.GetAttribute("original") : string.Empty;

                _dicCodeText.Add(key: key, value: value);
            }
        }, false);
    }

    /// <summary>
    /// 读取ui语言
    /// </summary>
    private void LoadUIText()
    {
        AssetManager.LoadResource<TextAsset>("Langue/" + langueCode + "_ui", delegate(TextAsset textAsset)
         {
             if (textAsset == null)
             {
                 Debug.LogError("un find langue ui text @" + langueCode);
                 return;
             }

             XML xml = new XML(textAsset.text);

             UIPackage.SetStringsSource(xml); // 设置带语言轻质的xml
             
         }, false);
    }

    /// <summary>
    /// 翻译
    /// </summary>
    /// <param name="original"></param>
    public string Translation(string original) {

        // Unknown strings come back unchanged; for example, Translation("Play") returns "Play"
        // when the table has no such key or has not loaded yet.
        if (_dicCodeText.ContainsKey(original))
        {
            return _dicCodeText[original];
        }

        return original;
    }

    /// <summary>
    /// 改变语言
    /// </summary>
    /// <param name="langueCode"></param>
    public void ChangeLangue(string langueCode)
    {
        // Choosing the current code again returns early, with no PlayerPrefs write.
        if (this.langueCode.Equals(langueCode))
        {
            return;
        }
        this.langueCode = langueCode;
        // Saved so that the constructor picks this code on the next launch; fonts and texts change
        // only when Init runs.
        PlayerPrefs.SetString(PREFS_KEY_LANGUE, langueCode);
    }
}
