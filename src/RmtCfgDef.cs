/*
 * Holds the static default table for the remote settings and the local ad configuration text.
 * InitDefault must run before defaultCfg or AdCfgDefault is read, because both stay null until
 * then. It fills defaultCfg with the same keys and RmtDef values that RmtCfg.InitRmtCfg uses, plus
 * the FB native trap count and the daily click max. It then loads AdCfgDefault from the Resources
 * text asset cfg/AdCfg.
 */
using System.Collections.Generic;

public class RmtCfgDef {

    /// <summary>
    /// 云策略配置
    /// remote.cfg的默认内容，云助手尚未配置
    /// </summary>
    /// <value>The default cfg.</value>
    public static Dictionary<string, object> defaultCfg {
        get ; private set;
    }

    /// <summary>
    /// 本地的广告配置文件
    /// </summary>
    /// <value>The ad cfg default.</value>
    public static string AdCfgDefault {
        get ; private set;
    }

    public static void InitDefault() {
        // A new dictionary is made on each call, so calling InitDefault again replaces the table
        // instead of making Add throw on repeated keys.
        defaultCfg = new Dictionary<string, object>();
        defaultCfg.Add("Ad_Interstitial_Min", 0);
        defaultCfg.Add("Ad_Interstitial_Ratio", 1d);
        defaultCfg.Add("Ad_Interstitial_Cd_Sec", RmtDef.DEF_ITL_CD_SC);
        defaultCfg.Add("Lb_Game_Order", RmtDef.DEF_GAME_ORDER);
        defaultCfg.Add("Ad_Channel_Rmd_Seed", RmtDef.DEF_AD_RS);
        defaultCfg.Add("Ad_Show_Strategy", RmtDef.DEF_AD_SS);
        defaultCfg.Add("Ad_Channel_Order", RmtDef.DEF_AD_OD);
        defaultCfg.Add("AD_Interstitial_Rookie_Cd_Sec", RmtDef.DEF_ITL_ROOKIE_CD_SC);
        defaultCfg.Add("AD_Rookie_Protect_Sec", RmtDef.DEF_ROOKIE_PROTECT_SC);
        defaultCfg.Add("Spec_Goods_Duration", RmtDef.SPEC_GOODS_DURATION);
        defaultCfg.Add("Spec_Goods_Trigger_CD", RmtDef.SPEC_GOODS_TRIGGER_CD);
        defaultCfg.Add("AD_Ist_Policys", RmtDef.DEF_AD_IST_POLICY);
        defaultCfg.Add("AD_Ch_Policys", RmtDef.DEF_AD_CH_POLICY);

        defaultCfg.Add("FB_Ad_Cd_Sec", RmtDef.FB_AD_CD_SC);
        defaultCfg.Add("Fb_Native_Ad_Trap_Count", RmtDef.FB_NATIVE_AD_TRAP_COUNT);

        // The asset is read before the last key is added, so an exception here leaves
        // Ad_Native_Itst_Daily_Click_Max out of the table.
        AdCfgDefault = ReadAdDefaultCfg();
        defaultCfg.Add("Ad_Native_Itst_Daily_Click_Max", 0);
    }


    private static string ReadAdDefaultCfg() {
        UnityEngine.TextAsset tex = UnityEngine.Resources.Load("cfg/AdCfg") as UnityEngine.TextAsset;
        return tex.text;
    }
}
