// Job 28: store flags (IAPCenter), started by ThirdInit; a new instance's Init is the next start.
using System;
using UnityEngine;
using Xunit;

public class Job28Tests
{
    [Fact]
    public void Job28_NoAdsAndHasBoughtAreKeptAcrossRuns()
    {
        // a purchase of a past run left its flag; the next start reads it back, no-ads on and kept
        PlayerPrefs.SetInt(PrefsDef.HAS_IAP, 1);
        IAPCenter next = (IAPCenter)Activator.CreateInstance(typeof(IAPCenter), true);
        next.Init();
        Assert.True(next.hasIAP);
        Assert.True(next.isNoAd);
        Assert.Equal(1, PlayerPrefs.GetInt(PrefsDef.IS_NO_AD, 0));
    }
}
