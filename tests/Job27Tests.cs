// Job 27: analytics payloads (GameAnalytics) and the project's own ad layer (AdAgent, AdLabor, ADTrader).
using UnityEngine;
using Xunit;

public class Job27Tests
{
    [Fact]
    public void Job27_AdLayerAndAnalyticsAsTheGameCallsThem()
    {
        // AdAgent lives in the start scene; a second one removes itself
        if (AdAgent.inst == null)
        {
            new GameObject("AdAgent").AddComponent<AdAgent>();
        }
        AdAgent second = new GameObject("AdAgent2").AddComponent<AdAgent>();
        EngineHost.RunFrame();
        Assert.True(second == null);

        AdLabor.GameStartCheck(GameName.CHAMELEON);
        Assert.Equal(GameName.CHAMELEON, AdAgent.inst.lastJoinGame);
        Assert.True(ADTrader.inst.IsAvaiable(AdSceneName.SCN_VIDEO_COMMON));
        AdLabor.ShowVideoAd(AdSceneName.SCN_VIDEO_COMMON, rwd => { });
        AdLabor.ShowInterAd(AdSceneName.SCN_INSERT_SETTLE, true);

        GameAnalytics ga = GameAnalytics.inst;
        ga.SendGameStartEvent(WorldType.BRAZIL, 21);
        ga.SendGameEndEvent(WorldType.BRAZIL, 21, 30, 1, 0, 2);
        ga.SendPurchaseEvent("gold", 1.99f);
        ga.SendPurchaseEvent("gold", 1.99f, 1000);
        ga.SendUseGoldEvent(UseGoldType.UGT_BUY_CHAR, 100);
        ga.SendGameReliveEvent(WorldType.BRAZIL, 21, ReliveType.USE_PROPS);
        ga.SendDieEvent(WorldType.BRAZIL, 21, 0.5f);

        // the ad data line shows every argument, defaults included
        string line = null;
        Application.LogCallback hook = (text, stack, type) => { if (text.StartsWith("CollectAdInfo")) line = text; };
        Application.logMessageReceived += hook;
        ga.CollectAdData("show", "custom", "001", loadSec: 2.5);
        Application.logMessageReceived -= hook;
        Assert.Equal(string.Format("CollectAdInfo e : [show] source : [custom] unit : [001] r : [] loadSec : [{0}] game : [-1] fcnt : [0] ftotal : [0] scene : [] group : []", 2.5), line);
    }
}
