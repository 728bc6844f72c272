// Job 23: the ask, confirm and ad-confirm dialogs (the ad-confirm's confirm, a free try, is job 5's).
using UI.Common;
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
            Assert.Equal("Buy it?", Play.Shown<UIAskWindow>().txtContent.text);
            Play.Do("click " + button);
            Assert.Null(Play.Shown<UIAskWindow>());
        }
        Assert.Equal(1, confirmed);
        Assert.Equal(1, cancelled);

        Game.ShowConfirmWindow("Done");
        Assert.Equal("Done", Play.Shown<UIConfirmWindow>().txtContent.text);
        Play.Do("click btnClose");
        Assert.Null(Play.Shown<UIConfirmWindow>());

        // as a card of a locked stage opens it: closing only dismisses
        WindowManager.Open(WindowId.COMFIRM_AD, new object[] { GameText.COMMON_2 });
        Play.Do("click btnColse");
        Assert.Null(Play.Shown<UIConfirmAdWindow>());
        Assert.Equal(SceneName.LOBBY, Play.Scene);
    }
}
