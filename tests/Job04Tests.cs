// Job 4: level select cards in play order (locked with the points needed, unplayed, played with best
// time, rating, goals and target), the unlock animation and the scroll to the last unlocked stage.
using System.Collections.Generic;
using FairyGUI;
using UI.Lobby;
using Xunit;

public class Job04Tests
{
    [Fact]
    public void Job04_CardsLockedUnplayedAndPlayed_ScrolledToTheNewlyUnlockedStage()
    {
        List<StageTemplet> stages = StageTempletData.lstData;
        int p = stages.FindIndex(Play.Unplayed);
        StageTemplet played = stages[p], next = stages[p + 1], last = stages[stages.Count - 1];
        float best = played.ratingSTime - 0.5f;
        StageModel.inst.UpdateRecord(played.worldType, played.stageId, best, true, true, false);
        bool nextOpen = StageModel.inst.IsAchievementEnough(next.worldType, next.stageId);
        StageTemplet newest = nextOpen ? next : played;
        StageModel.inst._unlockStage.Add(newest.stageId);   // as the points that just unlocked it leave it
        LobbyModel.inst.lastStageIndex = 0;                 // nothing played since the start

        GList list = Play.Lobby().levelListHolder.lstLevel;
        Assert.Equal(stages.Count, list.numItems);
        UICardCom Card(StageTemplet t) => ((UIStageCardRender)list.GetChildAt(stages.IndexOf(t))).comCard;
        for (int i = 0; i < stages.Count; i++)
        {
            Assert.Equal(stages[i].title, Card(stages[i]).txtTitle.text);
            // only the card in the middle, the last unlocked stage, shows its info
            Assert.Equal(stages[i] == newest, Card(stages[i]).grpInfo.visible);
        }

        UICardCom c = Card(played);
        Assert.Equal("alreadyPlay", c.cState.selectedPage);
        Assert.Equal(string.Format("{0:N3}", best), c.txtBestTime.text);
        Assert.Equal("S", c.comRating.cState.selectedPage);
        Assert.Equal(new[] { "get", "get", "notGet" }, new[] { c.comAchive1.cState.selectedPage, c.comAchive2.cState.selectedPage, c.comAchive3.cState.selectedPage });
        Assert.Equal(GameText.TARGET_03, c.txtTarget.text);

        c = Card(next);
        Assert.Equal(nextOpen ? "unplay" : "lock", c.cState.selectedPage);
        if (nextOpen)
        {
            Assert.Equal(GameText.TARGET_04, c.txtTarget.text);
            Assert.Equal(new[] { "notGet", "notGet", "lock" }, new[] { c.comAchive1.cState.selectedPage, c.comAchive2.cState.selectedPage, c.comAchive3.cState.selectedPage });
        }

        c = Card(last);
        Assert.Equal("lock", c.cState.selectedPage);
        Assert.Equal("x" + last.needAchievePoint, c.comLock.txtNum.text);

        // the stages an earlier run unlocked play no unlock animation at a start
        Assert.Equal(0, TestSetup.unlocksAtStart);

        // the newly unlocked stage played its unlock animation once
        Assert.DoesNotContain(newest.stageId, StageModel.inst._unlockStage);
        Assert.True(Card(newest).comLockAnim.visible);
        Assert.True(Card(newest).txtTarget.visible);
    }
}
