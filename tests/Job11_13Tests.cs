// Jobs 11-13: death and relive, pause, finish and the settle window (the host's placeholder stage,
// whose relive checkpoint stands at x = 40).
using UI.Lobby;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests share the singletons, and they put back the lives they change.
/// </summary>
public class Job11_13Tests
{
    /// <summary>
    /// This is the lower bound for where a relive after the checkpoint may place the runner.
    /// </summary>
    const float CHECKPOINT_X = 40f;

    /// <summary>
    /// The position is read again on each use, so it follows whatever runner Play holds after a
    /// restart or relive.
    /// </summary>
    static float RunnerX
    {
        get { return Play.Runner.transform.position.x; }
    }

    [Fact]
    public void Job11_DeathBeforeACheckpointRestartsTheRunWithoutAsking()
    {
        Play.Stage(1);
        int asks = 0;
        // The two counts run over the same commands: the inner one counts relive asks and is
        // stored in asks from inside the lambda, while the outer one counts restarts.
        int restarts = Play.Count(MsgType.RESTART_RUN, () => asks = Play.Count(MsgType.SHOW_RELIVE_ASK, () => Play.Do("hit CubeA", "wait 1")));
        Assert.Equal(0, asks);
        Assert.Equal(1, restarts);
        // The timer starts again from zero, and the upper bound of 1.5 leaves room for the
        // one-second wait.
        Assert.InRange(SettleModel.Inst.timer, 0f, 1.5f);
        Assert.InRange(RunnerX, 0f, 20f);
    }

    [Fact]
    public void Job11_DeathAfterACheckpointAsks_ALifeRelivesThereWithTheGoalsOfThen()
    {
        Play.FreshStage();
        // The ball is picked up before the checkpoint, so its goal progress of 1 belongs to the
        // state a relive goes back to.
        Play.Do("hit RewardItem", "hit ReliveCheckPoint");
        float checkpointTime = SettleModel.Inst.reliveStartTime;
        // At least one life is needed for the ask to offer a relive rather than a video.
        if (CharModel.inst.reliveCount == 0)
        {
            CharModel.inst.AddReliveCount(1);
        }
        int lives = CharModel.inst.reliveCount;
        // no relive button while running; the ask comes after the dead effect (about 1.1 s), counts
        // down from 5 and offers a life, not the video
        Assert.False(Play.Shows("btnRelive") || Play.Shows("btnWatch"));
        // After a 1.5 s wait with about 1.1 s of dead effect, the countdown from 5 has run for
        // about 0.4 s, so it reads "4".
        Play.Do("hit CubeA", "wait 1.5");
        Assert.False(Play.Shows("btnWatch"));
        Assert.Equal("reliveAsk", Play.Frame.cState.selectedPage);
        Assert.Equal("normal", Play.Frame.comAsk.cState.selectedPage);
        Assert.Equal("4", Play.Frame.comAsk.txtCountDown.text);
        Play.Do("click btnRelive", "wait 1");
        Assert.Equal(lives - 1, CharModel.inst.reliveCount);
        Assert.Equal("x" + (lives - 1), Play.Frame.txtLifeNum.text);
        Assert.Equal("normal", Play.Frame.cState.selectedPage);
        Assert.InRange(RunnerX, CHECKPOINT_X, CHECKPOINT_X + 15f);
        // Progress of 1 is the ball picked up before the checkpoint, restored by the relive.
        Assert.Equal(1, StageAchieveManager.inst.GetAchieve(1).GetProgressValue());
        // The timer goes on from the time saved at the checkpoint and not from zero.
        Assert.InRange(SettleModel.Inst.timer, checkpointTime, checkpointTime + 1.5f);
    }

    [Fact]
    public void Job11_WithNoLivesTheAskOffersAVideo_LettingItRunOutRestartsFromTheStart()
    {
        Play.Stage(1);
        Play.Do("hit ReliveCheckPoint");
        // The lives are saved, spent down to zero so the ask has none to offer, and put back once
        // the ask has run out.
        int lives = CharModel.inst.reliveCount;
        while (CharModel.inst.reliveCount > 0)
        {
            CharModel.inst.UseRelive();
        }
        Play.Do("hit CubeA", "wait 1.5");
        Assert.Equal("reliveAsk", Play.Frame.cState.selectedPage);
        Assert.Equal("reliveUseOut", Play.Frame.comAsk.cState.selectedPage);
        Assert.False(Play.Shows("btnRelive"));
        Assert.True(Play.Shows("btnWatch"));
        // The ask was already about 0.4 s into its 5-second countdown, so 6 s outlasts it.
        Play.Wait(6f);
        CharModel.inst.AddReliveCount(lives);
        Assert.Equal("normal", Play.Frame.cState.selectedPage);
        // With no relive point left, the run restarts from the start, short of the checkpoint.
        Assert.Null(SettleModel.Inst.reliveStruct);
        Assert.InRange(RunnerX, 0f, CHECKPOINT_X - 10f);
        Assert.InRange(SettleModel.Inst.timer, 0f, 3f);
    }

    [Fact]
    public void Job12_PauseContinueAfterCountdown_EscapePauses_RestartAndHome()
    {
        StageTemplet t = Play.Stage(1);
        Play.Do("click btnPause");
        Assert.NotNull(Play.Shown<PauseWindow>());
        // Pausing sets the time scale to 0, so the one-second wait below leaves the timer
        // unchanged.
        Assert.Equal(0f, Time.timeScale);
        float paused = SettleModel.Inst.timer;
        Play.Wait(1f);
        Assert.Equal(paused, SettleModel.Inst.timer);

        Play.Do("click btnContinue");
        Assert.Null(Play.Shown<PauseWindow>());
        // Continuing first shows a countdown, and the timer stays frozen until the countdown ends.
        Assert.True(Play.Frame.countdown.visible);
        Assert.Equal(paused, SettleModel.Inst.timer);
        Play.Wait(2.5f);
        Assert.False(Play.Frame.countdown.visible);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(SettleModel.Inst.timer > paused);

        // The frame is kept here so the restart can be shown to build a new GameUIWindow.
        GameUIWindow before = Play.Shown<GameUIWindow>();
        // The escape key opens the same pause window as btnPause.
        Play.Do("key escape");
        Assert.NotNull(Play.Shown<PauseWindow>());
        Play.Do("click btnRestart");
        Assert.Equal(t.sceneFileName, Play.Scene);
        Assert.Null(Play.Shown<PauseWindow>());
        Assert.NotSame(before, Play.Shown<GameUIWindow>());
        Assert.Equal(1f, Time.timeScale);
        Assert.InRange(SettleModel.Inst.timer, 0f, 1.5f);

        Play.Do("click btnPause", "click btnHome");
        Assert.Equal(SceneName.LOBBY, Play.Scene);

        // a stage with no record yet: the third goal is locked behind the first two
        Play.FreshStage();
        Play.Do("click btnPause");
        // The page index of the third goal's state is compared with the numeric value of
        // AchieveState.LOCK.
        Assert.Equal((int)AchieveState.LOCK, Play.Shown<UIPauseMenu>().comAchive3.cState.selectedIndex);
        Play.Do("click btnHome");
    }

    [Fact]
    public void Job13_EndSignSavesAndPays_SettleWindowDoublesCoinsAndContinuesToTheLobby()
    {
        StageTemplet t = Play.FreshStage();
        int gold = CharModel.inst.gold;
        int clears = DailyDataModel.inst.GetDailyPassLevelNum();
        // The ball and the flag fill both goals before the end sign finishes the run.
        Play.Do("hit RewardItem", "hit Flag", "hit EndSign");
        StageRecord record = StageModel.inst.GetRecord(t.worldType, t.stageId);
        Assert.True(record.achieve1Complete && record.achieve2Complete);
        int reward = SettleModel.Inst.GetCoinReward();
        // The expected reward adds the coins of every rating tier from A to SSS, plus goals 1 and
        // 2.
        Assert.Equal(GameDefine.ratingA_Coins + GameDefine.ratingS_Coins + GameDefine.ratingSS_Coins + GameDefine.ratingSSS_Coins
            + GameDefine.achieve1_Coins + GameDefine.achieve2_Coins, reward);
        Assert.Equal(gold + reward, CharModel.inst.gold);

        // The settle window is looked for only after 0.5 s, once it has appeared.
        Play.Wait(0.5f);
        UISettleMenu menu = Play.Shown<UISettleMenu>();
        Assert.Equal(clears + 1, DailyDataModel.inst.GetDailyPassLevelNum());
        Assert.Equal(string.Format("{0:N3}", record.bestTime), menu.txtFinishTime.text);
        Assert.Equal(t.title, menu.levelName.text);
        // Watching the double video pays the reward a second time, so gold rises to gold + 2 ×
        // reward, and the window shows the single amount.
        Play.Do("click btnWatchDouble");
        // the goals got for the first time end their animation on "get"
        Assert.Equal(new[] { "get", "get" }, new[] { menu.comAchive1.cState.selectedPage, menu.comAchive2.cState.selectedPage });
        Assert.Equal(gold + 2 * reward, CharModel.inst.gold);
        Assert.Equal(reward.ToString(), menu.doubleCoin.txtCoin.text);

        Play.Do("click btnContinue");
        Assert.Equal(SceneName.LOBBY, Play.Scene);
        Assert.NotNull(Play.Shown<SelectLevelWindow>());
        Assert.Null(Play.Shown<SettleWindow>());
    }

    [Fact]
    public void Job13_SettleRestartsTheStage_AFreeTryReplaysItAndSavesNothing()
    {
        // the restart itself (a new run in a new frame) is job 12's
        Play.Stage(1);
        Play.Do("hit EndSign", "wait 0.5", "click btnRestart");
        Assert.Null(Play.Shown<SettleWindow>());
        // The restarted run still counts, so finishing it sends one COMPLETE_STAGE.
        Assert.Equal(1, Play.Count(MsgType.COMPLETE_STAGE, () => Play.Do("hit EndSign", "wait 0.5")));

        Play.Do("click btnWatchTryFree");
        Assert.True(SettleModel.Inst.isTryFree);
        // a try's finish counts no goals, saves and pays nothing
        int gold = CharModel.inst.gold;
        // On a free try the finish sends no COMPLETE_STAGE and leaves the gold unchanged, but the
        // settle window still opens.
        Assert.Equal(0, Play.Count(MsgType.COMPLETE_STAGE, () => Play.Do("hit EndSign", "wait 0.5")));
        Assert.NotNull(Play.Shown<SettleWindow>());
        Assert.Equal(gold, CharModel.inst.gold);
    }
}
