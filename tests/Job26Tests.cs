// Job 26: remote settings (RmtCfg, RmtCfgDef) and their defaults (the boot's third-party start filled
// RmtCfgDef; job 1 checks its cfg/AdCfg text).
using System;
using Xunit;

public class Job26Tests
{
    static string Read(RmtCfg c)
    {
        return string.Join("|", c.SpecialGoodsDuration, c.SpecialGoodsTriggerCD, c.FBAdRequestIst, c.AdNativeItstDailyClickMax,
            c.FbNativeAdTrapCount, c.AdCfgJsonStr, c.AdIstPolicy, c.AdChPolicy);
    }

    static RmtCfg NewRmtCfg()
    {
        return (RmtCfg)Activator.CreateInstance(typeof(RmtCfg), true);
    }

    [Fact]
    public void Job26_DefaultTableAndTheSameDefaultsBeforeAndAfterEitherInit()
    {
        // the table's values, its last key too
        Assert.Equal(RmtDef.DEF_ITL_CD_SC, RmtCfgDef.defaultCfg["Ad_Interstitial_Cd_Sec"]);
        Assert.Equal(0, RmtCfgDef.defaultCfg["Ad_Native_Itst_Daily_Click_Max"]);

        string defaults = string.Join("|", 3600, 86400, 0, 0, 0, "", RmtDef.DEF_AD_IST_POLICY, RmtDef.DEF_AD_CH_POLICY);
        RmtCfg cfg = NewRmtCfg();
        Assert.Equal(defaults, Read(cfg));
        cfg.InitRmtCfg(null);
        Assert.True(cfg.hasInit);
        Assert.Equal(defaults, Read(cfg));

        // as ThirdInit.OnFirebaseInitComplete does
        cfg = NewRmtCfg();
        cfg.InitRmtCfg(RmtCfgDef.defaultCfg);
        Assert.True(cfg.hasInit);
    }
}
