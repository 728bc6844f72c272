// Job 19: the seven-day sign-in: day cards, today's reward claimed (lives, gold, runner 2 on day 7)
// with the reward animation, then the special reward window.
using UI.Lobby;
using Xunit;

public class Job19Tests
{
    static UISevenReward OpenOnDay(int day)
    {
        CharModel.inst.sevenRewardCnt = day;
        CharModel.inst.sevenRewardLastDay = 0;   // not claimed today
        WindowManager.Open(WindowId.SEVEN_REWARD);
        Play.Wait(1f);
        return Play.Shown<UISevenReward>();
    }

    // today's reward taken: the sign-in closes and the reward animation of its kind plays
    static void Claim(UISevenReward view, string animation, int lives, int gold)
    {
        lives += CharModel.inst.reliveCount;
        gold += CharModel.inst.gold;
        FairyGUI.HostInput.Click(view.btnReceive);
        Assert.Null(Play.Shown<UISevenReward>());
        Assert.Equal(animation, Play.Shown<UIRewardAnimationCom>().ctrlState.selectedPage);
        Assert.Equal(lives, CharModel.inst.reliveCount);
        Assert.Equal(gold, CharModel.inst.gold);
    }

    [Fact]
    public void Job19_SignInDayCardsRewardsAndTheDaySevenRunner()
    {
        Play.Lobby();
        UISevenReward view = OpenOnDay(2);
        UIBtnSevenReward[] cards = { view.btnDay1, view.btnDay2, view.btnDay3, view.btnDay4, view.btnDay5, view.btnDay6, view.btnDay7 };
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(i, cards[i].ctrlIcon.selectedIndex);
            Assert.Equal(i < 1 ? "get" : "normal", cards[i].ctrlRewardState.selectedPage);
        }
        Assert.Equal(GameText.DAY_3, view.btnDay3.txtDay.text);
        Assert.Equal(GameText.DAY_7_REWARD_NAME, view.btnDay7.txtDesc.text);

        // day 2 gives lives, day 3 gold; a claim ends today's sign-in
        Claim(view, "relive", GameDefine.sevenReward2, 0);
        Assert.Equal(3, CharModel.inst.sevenRewardCnt);
        Assert.False(SevenRewardTool.inst.IsSevenRewardAvailable());
        Claim(OpenOnDay(3), "coin", 0, GameDefine.sevenReward3);

        OpenOnDay(7);
        Play.Do("click btnReceive");
        Assert.True(CharModel.inst.HasAchievePlayer(2));
        UISpecialReward special = Play.Shown<UISpecialReward>();
        Assert.Equal(GameText.DAY_7_WINDOW_BUTTON, special.btnDetermine.title);
        Play.Do("click btnDetermine");
        Assert.Null(Play.Shown<UISpecialReward>());
    }
}
