// Jobs 5-7: entering a stage from its card, the loading tip, the lobby runner.
using System;
using System.Collections.Generic;
using UI.Common;
using UI.Lobby;
using UnityEngine;
using Xunit;

public class Job05_07Tests
{
    [Fact]
    public void Job05_UnlockedCardLoadsItsStage_LockedCardAsksForAnAdFirst()
    {
        Play.Lobby();
        // Index 1 is used because this stage must already be unlocked, which the next line
        // asserts.
        StageTemplet first = StageTempletData.lstData[1];
        Assert.True(StageModel.inst.IsUnlocked(first.worldType, first.stageId));
        // The card is clicked, then one second of play lets the stage scene load.
        Play.Do(Play.Card(1), "wait 1");
        Assert.Equal(first.sceneFileName, Play.Scene);
        Assert.Same(first, SettleModel.Inst.stageTemplet);
        Assert.False(SettleModel.Inst.isTryFree);

        // the last stage needs more achievement points than the tests ever earn
        Play.Lobby();
        int i = StageTempletData.lstData.Count - 1;
        StageTemplet last = StageTempletData.lstData[i];
        Assert.False(StageModel.inst.IsUnlocked(last.worldType, last.stageId));
        Play.Do(Play.Card(i));
        // The confirm window is in one of two texts, but the scene must still be the lobby until
        // it is confirmed.
        Assert.Contains(Play.Shown<UIConfirmAdWindow>().txtContent.text, new[] { GameText.COMMON_2, GameText.TRY_FREE });
        Assert.Equal(SceneName.LOBBY, Play.Scene);
        // Confirming loads the locked stage as a free try, so the run is marked isTryFree and the
        // confirm window is gone.
        Play.Do("click btnComfirm", "wait 1");
        Assert.Equal(last.sceneFileName, Play.Scene);
        Assert.True(SettleModel.Inst.isTryFree);
        Assert.Null(Play.Shown<ComfirmAdWindow>());
    }

    [Fact]
    public void Job06_LoadingTipOnlyOnTheFirstVisit_GotItLoadsTheStage()
    {
        StageTemplet t = StageTempletData.lstData[2];
        // The 22 in the pref key below matches this stage's id, and it is asserted first so the
        // reset applies to this stage.
        Assert.Equal(22u, t.stageId);
        // A value of 0 makes this count as the first visit, so the loading tip is shown instead of
        // the stage.
        PlayerPrefs.SetInt("guideStage22", 0);
        Play.Lobby();
        LobbyUtility.EnterStage(t);
        Play.Wait(2f);
        Assert.Equal("speedUp", Play.Shown<UILoadingTip>().ctrlImg.selectedPage);
        Assert.Equal(SceneName.LOBBY, Play.Scene);
        // Only btnGet moves past the tip and on to the stage scene.
        Play.Do("click btnGet", "wait 1");
        Assert.Equal(t.sceneFileName, Play.Scene);
        Assert.Null(Play.Shown<LoadingTipWindow>());

        // a later visit goes straight to the stage
        Play.Lobby();
        // The first visit leaves nothing to trigger the tip on this later visit.
        LobbyUtility.EnterStage(t);
        Play.Wait(2f);
        Assert.Null(Play.Shown<LoadingTipWindow>());
        Assert.Equal(t.sceneFileName, Play.Scene);
    }

    [Fact]
    public void Job07_LobbyRunnerPlaysAnIdleWhenTapped_RoleChangeOpensTheShop_ReplacedWhenTheRunnerChanges()
    {
        Play.Lobby();
        GameObject root = EngineHost.Find("LobbyPlayerRoot");
        LobbyPlayer player = root.GetComponentInChildren<LobbyPlayer>();
        int id = CharModel.inst.playerId;
        // Unity names an instantiated copy as the prefab name plus "(Clone)", so this checks that
        // the lobby runner was built from the current runner's prefab.
        Assert.Equal(AssetModel.inst.GetPlayerGO(id).name + "(Clone)", player.name);
        Animator animator = player.GetComponent<Animator>();
        // Either standby state on animator layer 0 counts as an idle.
        bool Idle() => animator.GetCurrentAnimatorStateInfo(0).IsName("Jiemian_standby_1") || animator.GetCurrentAnimatorStateInfo(0).IsName("Jiemian_standby_2");
        bool Stands() => animator.GetCurrentAnimatorStateInfo(0).IsName("Jiemian_stand");
        void WaitFor(Func<bool> state)
        {
            // This polls at most 100 times, 0.1 s apart, so it waits up to 10 s of play and then
            // returns without failing; the assertion after each call does the checking.
            for (int i = 0; i < 100 && !state(); i++)
            {
                Play.Wait(0.1f);
            }
        }

        // it stands, a tap plays an idle, which ends on the stand; another idle follows
        WaitFor(Stands);
        Assert.True(Stands());
        Play.Do("tap " + player.name);
        Assert.True(Idle());
        WaitFor(Stands);
        Assert.True(Stands());
        WaitFor(Idle);
        Assert.True(Idle());

        // another owned runner chosen in the runner shop replaces it
        Play.Do("tap role_change");
        UI.Lobby.UIShopRunnerFrame shop = Play.Shown<UI.Lobby.UIShopRunnerFrame>();
        // other is 3 when the current runner is 1, and 1 otherwise, so it always differs from id
        // (id 3 gives 1).
        int other = id == 1 ? 3 : 1;
        // The shop list is indexed from zero, so runner other sits at position other - 1.
        Play.Turn(shop, other - 1);
        // An owned runner is selected, and one that is not owned is bought.
        string button = CharModel.inst.HasAchievePlayer(other) ? "btnSelect" : "btnBuy";
        Play.Do("click lstRunner/" + (other - 1) + "/frmAvatar/" + button);
        Assert.Equal(other, CharModel.inst.playerId);
        LobbyPlayer replaced = root.GetComponentInChildren<LobbyPlayer>();
        // Unity's == treats a destroyed object as null, so this holds once the old lobby runner
        // has been destroyed.
        Assert.True(player == null);
        Assert.Equal(AssetModel.inst.GetPlayerGO(other).name + "(Clone)", replaced.name);
        Play.Do("click btnBack");

        // a finger held on "role_change" for several frames is one tap: one sound, one shop
        EngineHost.TouchAt(EngineHost.Find("role_change").transform.position);
        // The touch that TouchAt began is copied and set to Stationary, so later frames see the
        // same finger still held down.
        Touch held = Input.touches[0];
        held.phase = TouchPhase.Stationary;
        List<string> heard = Play.Heard(() =>
        {
            EngineHost.RunFrame();
            EngineHost.SetTouches(held);
            Play.Wait(0.2f);
            // Setting no touches releases the finger after about 0.2 s of holding.
            EngineHost.SetTouches();
        });
        // Exactly one ui_changechar sound must be among everything heard during the hold.
        Assert.Single(heard, "ui_changechar");
        Assert.NotNull(Play.Shown<UI.Lobby.UIShopRunnerFrame>());
        Play.Do("click btnBack");
    }
}
