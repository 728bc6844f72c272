/*
 * Gets the device country code on Android by passing the current Unity activity to a Java helper
 * class. CurCountryCode gives an empty string when the call fails, while CurFixedCountryCode falls
 * back to a guess from the system language when the helper fails or returns nothing.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// 获取地理位置
/// </summary>
public class LocalUtil
{
    [DllImport("__Internal", EntryPoint = "_getCountryCode")]
    private static extern string _getCountryCode();

    public static string CurCountryCode
    {
        get
        {
            // Any exception from the Java bridge is caught here and turned into an empty string,
            // so callers never see it.
            try
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                AndroidJavaObject helper = new AndroidJavaObject("cn.calnebex.LocaleHelper");
                return helper.CallStatic<string>("countryCode", currentActivity);
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }
    }

    public static string CurFixedCountryCode
    {
        get
        {
            string code = string.Empty;
            try
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject helper = new AndroidJavaObject("cn.calnebex.LocaleHelper");
                code = helper.CallStatic<string>("countryCode", currentActivity);
                // A null or empty code from the helper is handled like a failure and replaced by
                // the language guess.
                if (string.IsNullOrEmpty(code))
                {
                    return Lang2CountryCode();
                }
                else
                {
                    return code;
                }   
            }
            catch (Exception)
            {
                return Lang2CountryCode();
            }
        }
    }
    
    private static string Lang2CountryCode()
    {
        // Only a few languages map to a country: Portuguese gives BR, and both Chinese values give
        // CN. Every other language gives an empty string, so CurFixedCountryCode can still be
        // empty.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Russian:
                return "RU";
            case SystemLanguage.Portuguese:
                return "BR";
            case SystemLanguage.Korean:
                return "KR";
            case SystemLanguage.Chinese:
                return "CN";
            case SystemLanguage.ChineseSimplified:
                return "CN";
            default:
                return string.Empty;
        }
    }
}
