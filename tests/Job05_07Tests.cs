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

        // the last stage needs more achievement points than the tests ever earn
        Play.Lobby();
        int i = StageTempletData.lstData.Count - 1;
        StageTemplet last = StageTempletData.lstData[i];
        Assert.False(StageModel.inst.IsUnlocked(last.worldType, last.stageId));
        Play.Do(Card(i));
        Assert.Contains(Play.Shown<UIConfirmAdWindow>().txtContent.text, new[] { GameText.COMMON_2, GameText.TRY_FREE });
        Assert.Equal(SceneName.LOBBY, Play.Scene);
        Play.Do("click btnComfirm", "wait 1");
        Assert.Equal(last.sceneFileName, Play.Scene);
        Assert.True(SettleModel.Inst.isTryFree);
        Assert.Null(Play.Shown<ComfirmAdWindow>());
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
        Assert.Equal("speedUp", Play.Shown<UILoadingTip>().ctrlImg.selectedPage);
        Assert.Equal(SceneName.LOBBY, Play.Scene);
        Play.Do("click btnGet", "wait 1");
        Assert.Equal(t.sceneFileName, Play.Scene);
        Assert.Null(Play.Shown<LoadingTipWindow>());

        // a later visit goes straight to the stage
        Play.Lobby();
        LobbyUtility.EnterStage(t);
        Play.Wait(2f);
        Assert.Null(Play.Shown<LoadingTipWindow>());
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

        // the runner changes in the runner shop, which loads the runners' models (the tap on
        // "role_change" that opens it needs a raycast hit, which the stand-in never gives)
        WindowManager.Open(WindowId.SHOP_RUNNER);
        Play.Wait(1f);
        int other = id == 2 ? 1 : 2;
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
