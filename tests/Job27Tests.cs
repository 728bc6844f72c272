// Job 27: analytics payloads (GameAnalytics) and the project's own ad layer (AdAgent, AdLabor, ADTrader);
// the calls the stages, shops and relive already make are theirs.
using UnityEngine;
using Xunit;

public class Job27Tests
{
    [Fact]
    public void Job27_AdLayerAndAnalyticsAsTheGameCallsThem()
    {
        // AdAgent lives in the lobby scene; a second one removes itself
        AdAgent second = new GameObject("AdAgent2").AddComponent<AdAgent>();
        EngineHost.RunFrame();
        Assert.True(second == null);

        AdLabor.GameStartCheck(GameName.CHAMELEON);
        Assert.Equal(GameName.CHAMELEON, AdAgent.inst.lastJoinGame);
        AdLabor.ShowVideoAd(AdSceneName.SCN_VIDEO_COMMON, rwd => { });

        // a purchase, with and without gold
        GameAnalytics ga = GameAnalytics.inst;
        ga.SendPurchaseEvent("gold", 1.99f);
        ga.SendPurchaseEvent("gold", 1.99f, 1000);

        // the ad data line shows every argument, defaults included
        string line = null;
        Application.LogCallback hook = (text, stack, type) => { if (text.StartsWith("CollectAdInfo")) line = text; };
        Application.logMessageReceived += hook;
        ga.CollectAdData("show", "custom", "001", loadSec: 2.5);
        Application.logMessageReceived -= hook;
        Assert.Equal(string.Format("CollectAdInfo e : [show] source : [custom] unit : [001] r : [] loadSec : [{0}] game : [-1] fcnt : [0] ftotal : [0] scene : [] group : []", 2.5), line);
    }
}
