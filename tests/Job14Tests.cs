// Job 14: goals and unlocking, as a player reaches them in the placeholder stage entered from its
// card: the balls (RewardItem, Flag), a colour change (touch left), the finish (EndSign); the goals
// are read from the record the end sign saved.
using System;
using UnityEngine;
using Xunit;

public class Job14Tests
{
    static StageRecord Record(StageTemplet t)
    {
        return StageModel.inst.GetRecord(t.worldType, t.stageId);
    }

    [Fact]
    public void Job14_RunsKeepGoalsWithTheRecordAndPointsUnlockTheNextStage()
    {
        int i = StageTempletData.lstData.FindIndex(Play.Unplayed);
        StageTemplet t = StageTempletData.lstData[i], next = StageTempletData.lstData[i + 1];
        uint points = StageModel.inst.achievePoint;
        Assert.False(StageModel.inst.IsUnlocked(next.worldType, next.stageId));

        // first run: finish and both balls; the colour goal is locked, though no colour was changed
        Play.FromCard(i);
        Play.Do("hit RewardItem", "hit Flag", "hit EndSign");
        StageRecord r = Record(t);
        Assert.True(r.achieve1Complete && r.achieve2Complete && !r.achieve3Complete);
        Assert.Equal(points + 2, StageModel.inst.achievePoint);
        Assert.Equal(GameDefine.ratingA_Coins + GameDefine.ratingS_Coins + GameDefine.ratingSS_Coins + GameDefine.ratingSSS_Coins
            + GameDefine.achieve1_Coins + GameDefine.achieve2_Coins, SettleModel.Inst.GetCoinReward());
        Assert.True(StageModel.inst.IsUnlocked(next.worldType, next.stageId));

        // a later run: the ball already earned is taken away; finishing without a colour change
        // earns the colour goal, paid alone
        Play.Do("wait 0.5", "click btnRestart");
        Assert.Null(EngineHost.Find("RewardItem"));
        Play.Do("hit EndSign", "wait 0.5");
        Assert.True(Record(t).achieve3Complete);
        Assert.Equal(points + 3, StageModel.inst.achievePoint);
        Assert.Equal(GameDefine.achieve3_Coins, SettleModel.Inst.GetCoinReward());

        // the next start loads the same record and points from PlayerPrefs
        StageModel loaded = (StageModel)Activator.CreateInstance(typeof(StageModel), true);
        Assert.True(loaded.GetRecord(t.worldType, t.stageId).achieve3Complete);
        Assert.Equal(points + 3, loaded.achievePoint);
    }

    [Fact]
    public void Job14_GoalRules_ShortBallsFreeTryCheckpointColourChangeAndGuide()
    {
        // one ball short: the ball goal is missed; both balls on a later run keep it
        int i = StageTempletData.lstData.FindIndex(Play.Unplayed);
        StageTemplet t = StageTempletData.lstData[i];
        Play.FromCard(i);
        Play.Do("hit RewardItem", "hit EndSign");
        Assert.False(Record(t).achieve2Complete);
        Play.Do("wait 0.5", "click btnRestart", "hit RewardItem", "hit Flag", "hit EndSign");
        Assert.True(Record(t).achieve2Complete);

        // with the first two goals kept, one colour change fails the open colour goal
        Play.Do("wait 0.5", "click btnRestart", "touch left", "hit EndSign");
        Assert.False(Record(t).achieve3Complete);

        // a free try (of a locked, unplayed stage) keeps no counts at a checkpoint: a relive there
        // starts with no ball (job 11's run keeps it)
        Play.Lobby();
        Play.Do(Play.Card(StageTempletData.lstData.FindLastIndex(Play.Unplayed)), "click btnComfirm", "wait 1");
        Assert.True(SettleModel.Inst.isTryFree);
        if (CharModel.inst.reliveCount == 0)
        {
            CharModel.inst.AddReliveCount(1);
        }
        Play.Do("hit RewardItem", "hit ReliveCheckPoint", "hit CubeA", "wait 1.5", "click btnRelive", "wait 1");
        Assert.StartsWith("0/", Play.Frame.txtSoccerProgress.text);

        // a guide stage has no goals: its finish settles and pays nothing
        int gold = CharModel.inst.gold;
        Play.FromCard(0);
        Assert.Equal(0, StageAchieveManager.inst.GetLevelTargerCnt());
        Play.Do("hit EndSign", "wait 0.5");
        Assert.NotNull(Play.Shown<SettleWindow>());
        Assert.Equal(gold, CharModel.inst.gold);
    }
}
