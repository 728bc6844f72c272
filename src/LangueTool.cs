/*
 * Maps the device's system language to a code the game has texts for. Any Chinese variant becomes
 * zh_CN, Portuguese becomes pt, Russian becomes ru and Spanish becomes es. Every other language
 * becomes en_US. LangueModel uses the result when no saved choice exists.
 */
using UnityEngine;
using FairyGUI;

public static class LangueTool
{
    public static string GetSystemDefaultLangue()
    {
        string langueCode = "en_US";
        SystemLanguage systemLanguage = Application.systemLanguage;
        switch(systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                langueCode = "zh_CN";
                break;
            case SystemLanguage.Portuguese:
                langueCode = "pt";
                break;
            case SystemLanguage.Russian:
                langueCode = "ru";
                break;
            case SystemLanguage.Spanish:
                langueCode = "es"; //采用西语
                break;
            default:
                langueCode = "en_US"; //采用英语
                break;
        }

        return langueCode;
    }
}
