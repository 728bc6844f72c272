// Jobs 5-7: entering a stage from its card, the loading tip, the lobby runner.
using UI.Common;
using UI.Lobby;
using UnityEngine;
using Xunit;

public class Job05_07Tests
{
    static string Card(int i)
    {
        return "click levelListHolder/lstLevel/" + i + "/comCard/imgCard";
    }

    [Fact]
    public void Job05_UnlockedCardLoadsItsStage_LockedCardAsksForAnAdFirst()
    {
        Play.Lobby();
        StageTemplet first = StageTempletData.lstData[1];
        Assert.True(StageModel.inst.IsUnlocked(first.worldType, first.stageId));
        Play.Do(Card(1), "wait 1");
        Assert.Equal(first.sceneFileName, Play.Scene);
        Assert.Same(first, SettleModel.Inst.stageTemplet);
        Assert.False(SettleModel.Inst.isTryFree);
        Assert.NotNull(Play.Win<GameUIWindow>());

        // the last stage needs more achievement points than the tests ever earn
        Play.Lobby();
        int i = StageTempletData.lstData.Count - 1;
        StageTemplet last = StageTempletData.lstData[i];
        Assert.False(StageModel.inst.IsUnlocked(last.worldType, last.stageId));
        Play.Do(Card(i));
        ComfirmAdWindow ask = Play.Win<ComfirmAdWindow>();
        Assert.Contains(((UIConfirmAdWindow)ask.contentPane).txtContent.text, new[] { GameText.COMMON_2, GameText.TRY_FREE });
        Assert.Equal(SceneName.LOBBY, Play.Scene);
        Play.Do("click btnComfirm", "wait 1");
        Assert.Equal(last.sceneFileName, Play.Scene);
        Assert.Null(Play.Win<ComfirmAdWindow>());
        Assert.NotNull(Play.Win<GameUIWindow>());
    }

    [Fact]
    public void Job06_LoadingTipOnlyOnTheFirstVisit_GotItLoadsTheStage()
    {
        StageTemplet t = StageTempletData.lstData[2];
        Assert.Equal(22u, t.stageId);
        PlayerPrefs.SetInt("guideStage22", 0);
        Play.Lobby();
        LobbyUtility.EnterStage(t);
        Play.Wait(2f);
        LoadingTipWindow tip = Play.Win<LoadingTipWindow>();
        Assert.Equal("speedUp", ((UILoadingTip)tip.contentPane).ctrlImg.selectedPage);
        Assert.Equal(SceneName.LOBBY, Play.Scene);
        Play.Do("click btnGet", "wait 1");
        Assert.Equal(t.sceneFileName, Play.Scene);
        Assert.Null(Play.Win<LoadingTipWindow>());
        Assert.NotNull(Play.Win<GameUIWindow>());

        // a later visit goes straight to the stage
        Play.Lobby();
        LobbyUtility.EnterStage(t);
        Play.Wait(2f);
        Assert.Null(Play.Win<LoadingTipWindow>());
        Assert.Equal(t.sceneFileName, Play.Scene);
    }

    [Fact]
    public void Job07_LobbyRunnerStandsWithRandomIdlesAndIsReplacedWhenTheRunnerChanges()
    {
        Play.Lobby();
        GameObject root = EngineHost.Find("LobbyPlayerRoot");
        LobbyPlayer player = root.GetComponentInChildren<LobbyPlayer>();
        int id = CharModel.inst.playerId;
        Assert.Equal(AssetModel.inst.GetPlayerGO(id).name + "(Clone)", player.name);

        // a tap on the "role_change" sign opens the runner shop (Physics.Raycast of the stand-in
        // finds nothing, so the test opens it as LobbyHitHandle does); the shop shows each runner
        int other = id == 2 ? 1 : 2;
        WindowManager.Open(WindowId.SHOP_RUNNER);
        Play.Wait(1f);
        Assert.NotNull(Play.Win<ShopRunnerWindow>());
        CharModel.inst.ChangePlayer(other);
        Play.Wait(0.5f);
        LobbyPlayer replaced = root.GetComponentInChildren<LobbyPlayer>();
        Assert.True(player == null);
        Assert.Equal(AssetModel.inst.GetPlayerGO(other).name + "(Clone)", replaced.name);

        // it stands, then an idle plays after 1 to 3 s
        Animator animator = replaced.GetComponent<Animator>();
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Jiemian_stand"));
        Play.Wait(2.6f);
        AnimatorStateInfo idle = animator.GetCurrentAnimatorStateInfo(0);
        CharModel.inst.ChangePlayer(id);
        Assert.True(idle.IsName("Jiemian_standby_1") || idle.IsName("Jiemian_standby_2"));
    }
}
