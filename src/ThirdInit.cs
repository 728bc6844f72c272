/*
 * Singleton that starts third-party services once. Init loads remote-setting defaults, initializes
 * the store and hooks Unity's log event; the _isThirdSdkInit flag turns later calls into no-ops.
 * OnFirebaseInitComplete passes RmtCfgDef.defaultCfg to RmtCfg and then starts the ad agent.
 */
using FairyGUI;
using UnityEngine;

public class ThirdInit
{
    private static readonly ThirdInit _inst = new ThirdInit();

    private bool _isThirdSdkInit;

    public static ThirdInit inst {
        get { return _inst; }
    }

    public void Init()
    {
        if (!_isThirdSdkInit)
        {
            RmtCfgDef.InitDefault();
            IAPCenter.inst.Init();
            Application.logMessageReceived += OnLogCallback;
            Debug.Log("ThirdSDK.inst.Init");
            // The flag is set last, so an exception in an earlier step leaves it false and the
            // next Init runs every step again.
            _isThirdSdkInit = true;
        }
    }

    public void OnActive()
    {
    }

    void OnFirebaseInitComplete(object obj)
    {
        Debug.Log("OnFirebaseInitComplete");
        RmtCfg.inst.InitRmtCfg(RmtCfgDef.defaultCfg);
        InitAdBroker();
    }

    void OnLogCallback(string condition, string stackTrace, LogType type)
    {
    }

    void InitAdBroker()
    {
        AdAgent.inst.InitAd();
        AdAgent.inst.AppStart();
    }

    void OnBaiduAdNotify(object obj)
    {
        CharTool.AddShopRandomGold(ObtainType.OT_BAIDUAD_NOTIFY);
    }
}
