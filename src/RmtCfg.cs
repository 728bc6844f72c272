/*
 * Serves ad, special-offer and policy settings from one singleton, falling back to the constants
 * in RmtDef. Callers run one of the InitRmtCfg overloads first, and until then hasInit is false
 * and every getter returns its default, an empty string or zero. After init, AdCfgJsonStr,
 * AdNativeItstDailyClickMax and FbNativeAdTrapCount read text through FetchRmtValue, and the two
 * numeric ones parse it. Any exception inside a getter is caught, and the getter then returns that
 * same default. FormatKey builds key names with a platform and channel prefix.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class RmtCfg {
    /// <summary>
    /// Built by the static initializer, so inst never returns null, and the private constructor
    /// keeps this the only instance.
    /// </summary>
    private static readonly RmtCfg _inst = new RmtCfg();

    /// <summary>
    /// Set by either InitRmtCfg overload and never cleared; the getters check it to choose between
    /// the default and the fetched value.
    /// </summary>
    private bool _hasInit;

    private RmtCfg() {
    }

    public static RmtCfg inst {
        get { return _inst; }
    }

    public bool hasInit {
        get { return _hasInit; }
    }

    /// <summary>
    /// 初始化为默认值
    /// Inits the rmt cfg.
    /// </summary>
    public void InitRmtCfg() {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("Ad_Interstitial_Min", 0);
        dict.Add("Ad_Interstitial_Ratio", 1d);
        dict.Add("Ad_Interstitial_Cd_Sec", RmtDef.DEF_ITL_CD_SC);
        dict.Add("Lb_Game_Order", RmtDef.DEF_GAME_ORDER);
        dict.Add("Ad_Channel_Rmd_Seed", RmtDef.DEF_AD_RS);
        dict.Add("Ad_Show_Strategy", RmtDef.DEF_AD_SS);
        dict.Add("Ad_Channel_Order", RmtDef.DEF_AD_OD);
        dict.Add("AD_Interstitial_Rookie_Cd_Sec", RmtDef.DEF_ITL_ROOKIE_CD_SC);
        dict.Add("AD_Rookie_Protect_Sec", RmtDef.DEF_ROOKIE_PROTECT_SC);
        dict.Add("Spec_Goods_Duration", RmtDef.SPEC_GOODS_DURATION);
        dict.Add("Spec_Goods_Trigger_CD", RmtDef.SPEC_GOODS_TRIGGER_CD);
        dict.Add("AD_Ist_Policys", RmtDef.DEF_AD_IST_POLICY);
        dict.Add("AD_Ch_Policys", RmtDef.DEF_AD_CH_POLICY);
        dict.Add("FB_Ad_Cd_Sec", RmtDef.FB_AD_CD_SC);
        // From here on, the getters that call FetchRmtValue stop returning their early defaults.
        _hasInit = true;
    }

    /// <param name="dictDef">Dict def.</param>
    public void InitRmtCfg(Dictionary<string, object> dictDef) {
        // A null dictionary falls back to the parameterless overload, so hasInit ends up true on
        // both paths.
        if (null == dictDef) {
            InitRmtCfg();
            return;
        }

        _hasInit = true;
    }

    // launcherboard 排序配置
    public int[] GameOrder {
        get {

            string orderStr = string.Empty;
            try {
                if (string.IsNullOrEmpty(orderStr)) {
                    orderStr = RmtDef.DEF_GAME_ORDER;
                }
            } catch {
                orderStr = RmtDef.DEF_GAME_ORDER;
            }
            return null;
        }
    }

    /// <summary>
    /// 云策略在线特价商品持续时间（秒）
    /// </summary>
    /// <value>The spec goods duration.</value>
    public int SpecialGoodsDuration {
        get {
            try {
                // Both this branch and the final return give RmtDef.SPEC_GOODS_DURATION (3600
                // seconds), so the result is the same before and after init.
                if (!_hasInit) {
                    return RmtDef.SPEC_GOODS_DURATION;
                }
            } catch {
            }
            return RmtDef.SPEC_GOODS_DURATION;
        }
    }

    /// <summary>
    /// 云策略特价商品的触发CD
    /// </summary>
    /// <value>The spec goods trigger CD.</value>
    public int SpecialGoodsTriggerCD {
        get {
            try {
                // As with SpecialGoodsDuration, both paths return RmtDef.SPEC_GOODS_TRIGGER_CD
                // (86400 seconds).
                if (!_hasInit) {
                    return RmtDef.SPEC_GOODS_TRIGGER_CD;
                }
            } catch {
            }
            return RmtDef.SPEC_GOODS_TRIGGER_CD;
        }
    }

    /// <summary>
    /// 云策略插屏触发策略（AD_Ist_Policys）
    /// 例：{"policy": [{"totalDay": "1","cd": "120","count": "0"},{"totalDay": "99999","cd": "60","count": "0"}]}
    /// </summary>
    /// <value>The ad ist policy.</value>
    public string AdIstPolicy {
        get {
            try {
                // Both paths return the RmtDef JSON text unchanged; callers parse it themselves.
                if (!_hasInit) {
                    return RmtDef.DEF_AD_IST_POLICY;
                }
            } catch {
            }
            return RmtDef.DEF_AD_IST_POLICY;
        }
    }

    /// <summary>
    /// 云策略渠道选择策略（AD_Ch_Policys）
    /// 例：{"policy": [{"firstChoise": "1","arrRdmSeed":[8,2],"arrOrder": [0,1]}, {"firstChoise": "1","arrRdmSeed":[8,2],"arrOrder": [0,1]}, {"firstChoise": "1","arrRdmSeed":[8,2],"arrOrder": [0,1]}, {"firstChoise": "1","arrRdmSeed":[8,2],"arrOrder": [0,1]}]}
    /// </summary>
    /// <value>The ad channel policy.</value>
    public string AdChPolicy {
        get {
            try {
                if (!_hasInit) {
                    return RmtDef.DEF_AD_CH_POLICY;
                }
            } catch {
            }
            return RmtDef.DEF_AD_CH_POLICY;
        }
    }



    /// <summary>
    /// 云策略FB插屏请求间隔（FB_Ad_Cd_Sec）
    /// </summary>
    /// <value>The FB ad request interstical.</value>
    public int FBAdRequestIst {
        get {
            try {
                // Both paths return RmtDef.FB_AD_CD_SC, which is 0.
                if (!_hasInit) {
                    return RmtDef.FB_AD_CD_SC;
                }
            } catch {
            }
            return RmtDef.FB_AD_CD_SC;
        }
    }



    /// <summary>
    /// 这是云策略中广告的配置
    /// </summary>
    /// <value>The ad cfg json string.</value>
    public string AdCfgJsonStr {
        get {
            try {
                if (!_hasInit) {
                    return string.Empty;
                }

                // The key is passed as written, without FormatKey prefixes.
                return FetchRmtValue("Ad_Cfg_V5");
            } catch {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// 用户每日触发原生插屏的最大数,注意是点击次数,大于等于3次/天(Ad_Native_Itst_Daily_Click_Max)
    /// </summary>
    public int AdNativeItstDailyClickMax {
        get {
            try {
                if (!_hasInit) {
                    return 0;
                }

                // int.Parse throws on empty or non-numeric text, and the catch turns that into 0.
                return int.Parse(FetchRmtValue("Ad_Native_Itst_Daily_Click_Max"));
            } catch {
                return 0;
            }
        }
    }

    /// <summary>
    /// fb 原生广告陷阱次数（次数达到的时候就关闭原生广告然后使用插屏广告）
    /// </summary>
    /// <value>The fb native ad trap count.</value>
    public int FbNativeAdTrapCount {
        get {
            try {
                if (!_hasInit) {
                    return RmtDef.FB_NATIVE_AD_TRAP_COUNT;
                }

                // On a parse failure the catch returns RmtDef.FB_NATIVE_AD_TRAP_COUNT (0), the
                // same value as before init.
                return int.Parse(FetchRmtValue("Fb_Native_Ad_Trap_Count"));
            } catch {
                return RmtDef.FB_NATIVE_AD_TRAP_COUNT;
            }
        }
    }

    private string FetchRmtValue(string key) {
        return "";
    }

    /// <summary>
    /// Example: FormatKey("Ad_Cfg_V5") gives "and_store_Ad_Cfg_V5", FormatKey("Ad_Cfg_V5", false)
    /// gives "store_Ad_Cfg_V5", and passing false for both flags returns the key unchanged.
    /// </summary>
    private string FormatKey(string key, bool fixPlatform = true, bool fixCh = true) {
        string platform = string.Empty;
        if (fixPlatform) {
            platform = "and_";
        }

        string ch = string.Empty;
        if (fixCh) {
            ch = "store_";
        }

        return string.Format("{0}{1}{2}", platform, ch, key);
    }
}
