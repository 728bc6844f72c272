/*
 * Singleton ad service whose methods return without doing anything, except InitAd, which sets
 * hasInit, and IsAvaiable, which reports every placement ready. The Show overloads never call the
 * callbacks they receive, so a caller waiting on a close or a video result gets none.
 */
using UnityEngine;

public class ADTrader
{
    private static readonly ADTrader _inst = new ADTrader();
    public static ADTrader inst
    {
        get { return ADTrader._inst; }
    }

    private string _strCacheTest;

    /// <summary>
    /// Set only by InitAd; nothing resets it.
    /// </summary>
    public bool hasInit { get; private set; }

    public void InitAd()
    {
        hasInit = true;
    }

    public void Deploy(string cfgJson)
    {
    }

    public void Show(string sceneName)
    {
    }

    public void Show(string sceneName, ADExternalHandleDef.calleeVoid2Void calleeClose)
    {
    }

    public void Show(string sceneName, ADExternalHandleDef.calleeBool2Void calleeVideoClose)
    {
    }

    internal void ShowNative(string sceneName, ADExternalHandleDef.calleeFetchNative2Show calleeShowNative)
    {
    }

    public void Load(string sceneName)
    {
    }

    public void HideByChartBoost(string sceneName)
    {
    }

    public void AdjustPostionByChartBoost(string sceneName)
    {
    }

    public void HideBanner(string sceneName)
    {
    }

    public void ShowBanner(string sceneName)
    {
    }

    /// <summary>
    /// Returns true for any name, including null.
    /// </summary>
    public bool IsAvaiable(string name)
    {        
        return true;
    }

    private void InitMobs()
    {        
    }
}
