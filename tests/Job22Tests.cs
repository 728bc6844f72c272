// Job 22: rate us: after three clears in a day, on opening level select; stars; rate (recorded, store
// page); mail feedback; refusing asks again after three days.
using System.Collections.Generic;
using UI.Lobby;
using UnityEngine;
using Xunit;

public class Job22Tests
{
    // a day with that many clears, never rated
    static void Clears(int clears)
    {
        UiPlay.NewDay();
        CheckEvaluate.SetEvaluateState(EvaluateState.NEVER_EVALUATE);
        for (int i = 0; i < clears; i++)
        {
            DailyDataModel.inst.SetDailyPassLevelNum();
        }
    }

    static UIRateUsFrame Prompt()
    {
        return UiPlay.Pane<UIRateUsFrame>(WindowId.RATE_US);
    }

    // the links a click opens
    static List<string> UrlsOpenedBy(string path)
    {
        List<string> urls = new List<string>();
        Application.LogCallback log = (text, stack, type) =>
        {
            if (text.StartsWith("OpenURL: "))
            {
                urls.Add(text.Substring(9));
            }
        };
        Application.logMessageReceived += log;
        UiPlay.Click(path);
        Application.logMessageReceived -= log;
        return urls;
    }

    [Fact]
    public void Job22_PromptAfterThreeClears_StarsThenRate()
    {
        Clears(2);
        Play.Lobby(true);
        Assert.Null(Prompt());
        DailyDataModel.inst.SetDailyPassLevelNum();
        Play.Lobby(true);
        UIRateUsFrame view = Prompt();
        Assert.False(view.btnRate.visible);
        Assert.True(view.imgFinger.visible);

        UiPlay.Click("lstStar/3");
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i <= 3 ? 1 : 0, ((UIRateUsStar)view.lstStar.GetChildAt(i)).ctrlSelected.selectedIndex);
        }
        Assert.True(view.btnRate.visible);
        Assert.False(view.imgFinger.visible);

        List<string> urls = UrlsOpenedBy("btnRate");
        Assert.Equal(EvaluateState.ALREADY_EVALUATE, CheckEvaluate.evaluateState);
        Assert.Contains("market://details?id=com.example.color.run", urls);
        Assert.Null(Prompt());
        Play.Lobby(true);
        Assert.Null(Prompt());
    }

    [Fact]
    public void Job22_RefusedAsksAgainAfterThreeDays_MailFeedback()
    {
        Clears(3);
        Play.Lobby(true);
        UiPlay.Click("btnClose");
        Assert.Null(Prompt());
        Assert.Equal(EvaluateState.REFUSE_EVALUATE, CheckEvaluate.evaluateState);

        // the check at start: two days later nothing, after three days the prompt again
        PlayerPrefs.SetString("REFUSE_EVALUATE_TIME", (TimeTool.GetUtcSecond() - 2 * 86400u).ToString());
        CheckEvaluate.CheckRetaUsState();
        Play.Lobby(true);
        Assert.Null(Prompt());
        PlayerPrefs.SetString("REFUSE_EVALUATE_TIME", (TimeTool.GetUtcSecond() - 3 * 86400u - 10u).ToString());
        CheckEvaluate.CheckRetaUsState();
        Play.Lobby(true);
        Assert.NotNull(Prompt());

        Assert.Contains(UrlsOpenedBy("btnSendMail"), u => u.StartsWith("mailto:"));
        Assert.Null(Prompt());
    }
}
