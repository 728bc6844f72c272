// Job 14: goals and unlocking (StageAchieveManager over Message, StageModel records and points).
using System;
using UnityEngine;
using Xunit;

public class Job14Tests
{
    // the stage a run is on, as a stage card sets it, then the runner's start (Runner.StartHandle);
    // the goal handlers were registered by GameInit when TestSetup started the game
    static StageAchieveManager Start(StageTemplet t)
    {
        SettleModel.Inst.isTryFree = false;
        SettleModel.Inst.SetCurrentLevel(t);
        StageAchieveManager.inst.OnStartRun();
        return StageAchieveManager.inst;
    }

    // a ball's contact, as the physics engine reports it to RewardItem
    static void HitBall()
    {
        GameObject ball = new GameObject("ball");
        ball.AddComponent<RewardItem>().itemType = RewardItemType.SPHERE;
        ball.SendMessage("OnTriggerEnter");
    }

    // a run: the stage's balls (but `missing`; none once the ball goal is kept, as they are taken
    // away), colour changes, then the end sign's COMPLETE_STAGE
    static StageAchieveManager Run(StageTemplet t, int missing, int changes)
    {
        StageAchieveManager m = Start(t);
        int balls = m.IsAchieveComplete(1) ? 0 : t.sphereNum - missing;
        for (int i = 0; i < balls; i++)
        {
            HitBall();
        }
        for (int i = 0; i < changes; i++)
        {
            Message.Send(MsgType.RUNNER_CHANGE_COLOR);
        }
        Message.Send(MsgType.COMPLETE_STAGE);
        return m;
    }

    // what the end sign saves after the goals are counted (SceneObjManager.OnHitEnd)
    static StageRecord Save(StageTemplet t, StageAchieveManager m)
    {
        SettleModel.Inst.SetFinishTime(99f);
        m.CalSettleReward();
        StageModel.inst.UpdateRecord(t.worldType, t.stageId, 99f, m.IsAchieveComplete(0), m.IsAchieveComplete(1), m.IsAchieveComplete(2));
        return StageModel.inst.GetRecord(t.worldType, t.stageId);
    }

    [Fact]
    public void Job14_RunsKeepGoalsWithTheRecordAndPointsUnlockTheNextStage()
    {
        // the first unplayed stage (brazil-1 in a fresh process)
        int i = StageTempletData.lstData.FindIndex(Play.Unplayed);
        StageTemplet t = StageTempletData.lstData[i], next = StageTempletData.lstData[i + 1];
        uint points = StageModel.inst.achievePoint;
        Assert.False(StageModel.inst.IsUnlocked(next.worldType, next.stageId));

        // first run: finish and all balls; the colour goal is locked, though no colour was changed
        StageAchieveManager m = Run(t, 0, 0);
        Assert.Equal(AchieveState.LOCK, m.GetAchieveStateByIndex(2));
        StageRecord r = Save(t, m);
        Assert.True(r.achieve1Complete && r.achieve2Complete && !r.achieve3Complete);
        Assert.Equal(points + 2, StageModel.inst.achievePoint);
        Assert.Equal(GameDefine.ratingA_Coins + GameDefine.achieve1_Coins + GameDefine.achieve2_Coins, SettleModel.Inst.GetCoinReward());
        Assert.True(StageModel.inst.IsUnlocked(next.worldType, next.stageId));

        // next run: the balls already earned are taken away; finishing without a colour change
        // earns the colour goal, paid alone
        m = Run(t, 0, 0);
        Assert.Contains(RewardItemType.SPHERE, m.DestoryItemTypes());
        Assert.Equal(AchieveState.NOT_GET, m.GetAchieveStateByIndex(2));
        Assert.True(Save(t, m).achieve3Complete);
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
        StageTemplet t = StageTempletData.lstData.Find(Play.Unplayed);
        // one ball short: the ball goal is missed
        StageAchieveManager m = Run(t, 1, 0);
        Assert.False(m.IsAchieveComplete(1));

        // a free try keeps no counts at a checkpoint (job 11 relives with those of a run)
        m = Start(t);
        HitBall();
        SettleModel.Inst.isTryFree = true;
        ReliveStruct kept = SettleModel.Inst.reliveStruct, free = new ReliveStruct();
        Message.Send(MsgType.HIT_RELIVE_POS, free);
        Assert.Equal(0, free.getRewards);
        SettleModel.Inst.isTryFree = false;
        SettleModel.Inst.reliveStruct = kept;

        // with the first two goals kept, one colour change fails the open colour goal
        StageModel.inst.UpdateRecord(t.worldType, t.stageId, 99f, true, true, false);
        m = Run(t, 0, 1);
        Assert.False(m.IsAchieveComplete(2));

        // a guide stage has no goals and pays nothing
        StageTemplet guide = StageTempletData.GetTemplet(WorldType.GUIDE, 1);
        SettleModel.Inst.SetCoinReward(-1);
        m = Start(guide);
        Assert.Equal(0, m.GetLevelTargerCnt());
        m.CalSettleReward();
        Assert.Equal(-1, SettleModel.Inst.GetCoinReward());
    }
}
