// Job 26: remote settings (RmtCfg, RmtCfgDef) and their defaults.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Job26Tests
{
    static string Read(RmtCfg c)
    {
        return string.Join("|", c.SpecialGoodsDuration, c.SpecialGoodsTriggerCD, c.FBAdRequestIst, c.AdNativeItstDailyClickMax,
            c.FbNativeAdTrapCount, c.AdCfgJsonStr, c.AdIstPolicy, c.AdChPolicy);
    }

    [Fact]
    public void Job26_ThirdStartLoadsTheDefaultsThatRmtCfgIsInitialisedWith()
    {
        ThirdInit.inst.Init();
        Assert.Equal(RmtDef.DEF_ITL_CD_SC, RmtCfgDef.defaultCfg["Ad_Interstitial_Cd_Sec"]);
        Assert.Equal(0, RmtCfgDef.defaultCfg["Ad_Native_Itst_Daily_Click_Max"]);
        Assert.Equal(Resources.Load<TextAsset>("cfg/AdCfg").text, RmtCfgDef.AdCfgDefault);
        // as ThirdInit.OnFirebaseInitComplete does
        RmtCfg.inst.InitRmtCfg(RmtCfgDef.defaultCfg);
        Assert.True(RmtCfg.inst.hasInit);
        Assert.Equal(RmtDef.SPEC_GOODS_TRIGGER_CD, RmtCfg.inst.SpecialGoodsTriggerCD);
    }

    [Fact]
    public void Job26_RmtCfgGivesTheSameDefaultsBeforeAndAfterEitherInit()
    {
        string defaults = string.Join("|", 3600, 86400, 0, 0, 0, "", RmtDef.DEF_AD_IST_POLICY, RmtDef.DEF_AD_CH_POLICY);
        foreach (Dictionary<string, object> table in new[] { null, new Dictionary<string, object>() })
        {
            RmtCfg cfg = (RmtCfg)Activator.CreateInstance(typeof(RmtCfg), true);
            Assert.False(cfg.hasInit);
            Assert.Equal(defaults, Read(cfg));
            cfg.InitRmtCfg(table);
            Assert.True(cfg.hasInit);
            Assert.Equal(defaults, Read(cfg));
        }
    }
}
