// Job 23: the ask, confirm and ad-confirm dialogs.
using UI.Common;
using UnityEngine.SceneManagement;
using Xunit;

public class Job23Tests
{
    [Fact]
    public void Job23_AskConfirmAndAdConfirm()
    {
        Play.Lobby();
        int confirmed = 0, cancelled = 0;
        foreach (string button in new[] { "btnCancel", "btnConfirm" })
        {
            Game.ShowAskWindow("Buy it?", () => confirmed++, () => cancelled++);
            Assert.Equal("Buy it?", UiPlay.Pane<UIAskWindow>(WindowId.ASK).txtContent.text);
            UiPlay.Click(button);
            Assert.Null(UiPlay.Pane<UIAskWindow>(WindowId.ASK));
        }
        Assert.Equal(1, confirmed);
        Assert.Equal(1, cancelled);

        Game.ShowConfirmWindow("Done");
        Assert.Equal("Done", UiPlay.Pane<UIConfirmWindow>(WindowId.CONFIRM).txtContent.text);
        UiPlay.Click("btnClose");
        Assert.Null(UiPlay.Pane<UIConfirmWindow>(WindowId.CONFIRM));

        // as a card of a locked stage opens it: closing only dismisses, confirming is a free try
        StageTemplet stage = StageTempletData.lstData.FindLast(s => StageModel.inst.GetRecord(s.worldType, s.stageId) == null);
        SettleModel.Inst.SetCurrentLevel(stage);
        WindowManager.Open(WindowId.COMFIRM_AD, new object[] { GameText.COMMON_2 });
        Assert.Equal(GameText.COMMON_2, UiPlay.Pane<UIConfirmAdWindow>(WindowId.COMFIRM_AD).txtContent.text);
        UiPlay.Click("btnColse");
        Assert.Null(UiPlay.Pane<UIConfirmAdWindow>(WindowId.COMFIRM_AD));
        Assert.Equal(SceneName.LOBBY, SceneManager.GetActiveScene().name);

        WindowManager.Open(WindowId.COMFIRM_AD, null, new object[] { GameText.TRY_FREE });
        UiPlay.Click("btnComfirm");
        Assert.Null(UiPlay.Pane<UIConfirmAdWindow>(WindowId.COMFIRM_AD));
        Assert.True(SettleModel.Inst.isTryFree);
        HostCommands.Wait(2f);
        Assert.Equal(stage.sceneFileName, SceneManager.GetActiveScene().name);

        // the free try keeps no record, and its settle window leads back to the lobby
        Assert.Equal(string.Empty, HostCommands.Execute("hit EndSign"));
        HostCommands.Wait(1f);
        Assert.Null(StageModel.inst.GetRecord(stage.worldType, stage.stageId));
        UiPlay.Click("btnContinue");
        HostCommands.Wait(2f);
        Assert.NotNull(UiPlay.Pane<UI.Lobby.UISelectLevel>(WindowId.SELECT_LEVEL));
    }
}
