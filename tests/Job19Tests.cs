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
        HostCommands.Wait(1f);
        return UiPlay.Pane<UISevenReward>(WindowId.SEVEN_REWARD);
    }

    [Fact]
    public void Job19_SignInDayCardsRewardsAndTheDaySevenRunner()
    {
        Play.Lobby();
        foreach (int day in new[] { 2, 3 })
        {
            UISevenReward view = OpenOnDay(day);
            UIBtnSevenReward[] cards = { view.btnDay1, view.btnDay2, view.btnDay3, view.btnDay4, view.btnDay5, view.btnDay6, view.btnDay7 };
            for (int i = 0; i < 7; i++)
            {
                Assert.Equal(i, cards[i].ctrlIcon.selectedIndex);
                Assert.Equal(i < day - 1 ? "get" : "normal", cards[i].ctrlRewardState.selectedPage);
            }
            Assert.Equal(GameText.DAY_3, view.btnDay3.txtDay.text);
            Assert.Equal(GameText.DAY_7_REWARD_NAME, view.btnDay7.txtDesc.text);

            int gold = CharModel.inst.gold, lives = CharModel.inst.reliveCount;
            FairyGUI.HostInput.Click(view.btnReceive);
            Assert.Null(UiPlay.Pane<UISevenReward>(WindowId.SEVEN_REWARD));
            Assert.Equal(day == 2 ? "relive" : "coin", UiPlay.Pane<UIRewardAnimationCom>(WindowId.REWARD_ANI).ctrlState.selectedPage);
            Assert.Equal(day == 2 ? lives + GameDefine.sevenReward2 : lives, CharModel.inst.reliveCount);
            Assert.Equal(day == 3 ? gold + GameDefine.sevenReward3 : gold, CharModel.inst.gold);
            Assert.Equal(day + 1, CharModel.inst.sevenRewardCnt);
            Assert.False(SevenRewardTool.inst.IsSevenRewardAvailable());
            HostCommands.Wait(1f);
            Assert.Null(WindowManager.GetWindow(WindowId.REWARD_ANI));
        }

        OpenOnDay(7);
        UiPlay.Click("btnReceive");
        Assert.True(CharModel.inst.HasAchievePlayer(2));
        UISpecialReward special = UiPlay.Pane<UISpecialReward>(WindowId.SPECIAL_REWARD);
        Assert.Equal(GameText.DAY_7_WINDOW_BUTTON, special.btnDetermine.title);
        UiPlay.Click("btnDetermine");
        Assert.Null(UiPlay.Pane<UISpecialReward>(WindowId.SPECIAL_REWARD));
    }
}
