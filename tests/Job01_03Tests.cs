// Jobs 1-3: boot, first run, returning player (the host's lobby scene "jiemian").
using System;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test drives the running program through Play and reads shared singletons such as
/// CharModel.inst and StageModel.inst, so values one test sets stay visible to later ones.
/// </summary>
public class Job01_03Tests
{
    [Fact]
    public void Job01_BootLoadsTablesTextsWindowsAssetsAndThirdPartyStart()
    {
        Assert.Equal(45, Application.targetFrameRate);
        Assert.Equal(18, StageTempletData.lstData.Count);
        Assert.NotNull(PlayerTempletData.GetTemplet(5));
        // This holds either when the language is zh_CN, or when GOT_IT no longer holds its
        // built-in Chinese text because texts for another language were loaded.
        Assert.True(LangueModel.inst.langueCode == "zh_CN" || GameText.GOT_IT != "知道了");
        Assert.NotNull(WindowManager.GetWindowInfo(WindowId.SETTLE_MENU));
        Assert.IsType<MyUBBParser>(FairyGUI.Utils.UBBParser.inst);
        AssetModel a = AssetModel.inst;
        // Assert.All checks all six preloaded effect and clip assets at once and reports each one
        // that is null.
        Assert.All(new UnityEngine.Object[] { a.deadFxAsset, a.flagPickFx, a.colorGateFx, a.acDeath, a.acOnAir, a.acGetCoin },
            o => Assert.NotNull(o));
        Assert.NotNull(a.GetPlayerGO(CharModel.inst.playerId));
        // The AdCfg text asset from Resources must match the default remote config string exactly.
        Assert.Equal(Resources.Load<TextAsset>("cfg/AdCfg").text, RmtCfgDef.AdCfgDefault);
    }

    [Fact]
    public void Job02_FirstRunGoesStraightIntoGuideStage1BehindTheBlackCamera()
    {
        Assert.Equal(StageTempletData.GetTemplet(WorldType.GUIDE, 1).sceneFileName, TestSetup.firstRunScene);
        Assert.True(TestSetup.firstRunBlackCameraOn);
        Assert.False(TestSetup.firstRunMainCameraOn);
        // The check goes through the live camera object as well as the flag TestSetup recorded, so
        // a later switch would also show.
        Assert.False(StageCamera.main.gameObject.activeSelf);
    }

    [Fact]
    public void Job03_ReturningPlayerGetsLevelSelectAndTheSignInWhenDue()
    {
        Play.Lobby();
        foreach (bool due in new[] { true, false })
        {
            // When due, the last sign-in day is yesterday's day of year (on day 100 it becomes
            // 99); otherwise it is today's, so no sign-in is due.
            CharModel.inst.sevenRewardLastDay = due ? DateTime.Now.DayOfYear - 1 : DateTime.Now.DayOfYear;
            CharModel.inst.sevenRewardCnt = 1;
            // Windows are closed first so that any window asserted below must come from the scene
            // reload.
            WindowManager.CloseAllWindow();
            Play.Wait(1f);
            // the program starts again on the lobby scene
            SceneManager.LoadSceneAsync(SceneName.LOBBY);
            Play.Wait(2f);
            Assert.Equal(SceneName.LOBBY, Play.Scene);
            Assert.NotNull(Play.Shown<SelectLevelWindow>());
            // The sign-in window must be shown exactly when it is due, and never otherwise.
            Assert.Equal(due, Play.Shown<SevenRewardWindow>() != null);
        }
    }
}
