// Job 22: rate us: after three clears in a day, on opening level select; stars; rate (recorded, store
// page); mail feedback; refusing asks again after three days.
using System.Collections.Generic;
using System.Linq;
using UI.Lobby;
using UnityEngine;
using Xunit;

public class Job22Tests
{
    // a day with that many clears, never rated
    static void Clears(int clears)
    {
        Play.NewDay();
        CheckEvaluate.SetEvaluateState(EvaluateState.NEVER_EVALUATE);
        for (int i = 0; i < clears; i++)
        {
            DailyDataModel.inst.SetDailyPassLevelNum();
        }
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
        Play.Do("click " + path);
        Application.logMessageReceived -= log;
        return urls;
    }

    [Fact]
    public void Job22_PromptAfterThreeClears_StarsThenRate()
    {
        Clears(2);
        Play.Lobby(true);
        Assert.Null(Play.Shown<UIRateUsFrame>());
        DailyDataModel.inst.SetDailyPassLevelNum();
        Play.Lobby(true);
        UIRateUsFrame view = Play.Shown<UIRateUsFrame>();
        Assert.False(view.btnRate.visible);
        Assert.True(view.imgFinger.visible);

        Play.Do("click lstStar/3");
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i <= 3 ? 1 : 0, ((UIRateUsStar)view.lstStar.GetChildAt(i)).ctrlSelected.selectedIndex);
        }
        Assert.True(view.btnRate.visible);
        Assert.False(view.imgFinger.visible);

        List<string> urls = UrlsOpenedBy("btnRate");
        Assert.Equal(EvaluateState.ALREADY_EVALUATE, CheckEvaluate.evaluateState);
        Assert.Contains("market://details?id=com.example.color.run", urls);
        Assert.Null(Play.Shown<UIRateUsFrame>());
        Play.Lobby(true);
        Assert.Null(Play.Shown<UIRateUsFrame>());
    }

    [Fact]
    public void Job22_RefusedAsksAgainAfterThreeDays_MailFeedback()
    {
        Clears(3);
        Play.Lobby(true);
        Play.Do("click btnClose");
        Assert.Null(Play.Shown<UIRateUsFrame>());
        Assert.Equal(EvaluateState.REFUSE_EVALUATE, CheckEvaluate.evaluateState);

        // the check at start: two days later nothing, after three days the prompt again
        PlayerPrefs.SetString("REFUSE_EVALUATE_TIME", (TimeTool.GetUtcSecond() - 2 * 86400u).ToString());
        CheckEvaluate.CheckRetaUsState();
        Play.Lobby(true);
        Assert.Null(Play.Shown<UIRateUsFrame>());
        PlayerPrefs.SetString("REFUSE_EVALUATE_TIME", (TimeTool.GetUtcSecond() - 3 * 86400u - 10u).ToString());
        CheckEvaluate.CheckRetaUsState();
        Play.Lobby(true);
        Assert.NotNull(Play.Shown<UIRateUsFrame>());

        // the mail to the feedback address, its subject and body escaped (a space as %20, not '+')
        string mail = UrlsOpenedBy("btnSendMail").Single();
        Assert.StartsWith("mailto:feedback@mail.example?subject=", mail);
        Assert.Contains("&body=", mail);
        Assert.Contains("%20", mail);
        Assert.DoesNotContain(" ", mail);
        Assert.DoesNotContain("+", mail);
        Assert.Null(Play.Shown<UIRateUsFrame>());
    }
}
