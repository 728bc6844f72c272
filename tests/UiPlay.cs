// Helpers of the window tests (jobs 4, 15-24): the lobby as a returning player sees it, clicks as
// the host's "click PATH" gives them, the view of a shown window, and a new day.
using FairyGUI;
using UnityEngine;
using Xunit;

static class UiPlay
{
    // a returning player: guide stage 1 passed, so the lobby does not send the player into it
    public static void PassGuide()
    {
        if (StageModel.inst.GetRecord(WorldType.GUIDE, 1) == null)
        {
            StageModel.inst.UpdateRecord(WorldType.GUIDE, 1, 30f, true, true, true);
        }
    }

    // level select, opened as the game opens it after a stage; the rate-us prompt that the day's
    // clears may bring is closed unless asked for
    public static UI.Lobby.UISelectLevel Lobby(bool keepRateUs = false)
    {
        PassGuide();
        LobbyUtility.OpenLobby();
        HostCommands.Wait(2f);
        if (!keepRateUs && WindowManager.GetWindow(WindowId.RATE_US) != null)
        {
            WindowManager.Close(WindowId.RATE_US);
        }
        return Pane<UI.Lobby.UISelectLevel>(WindowId.SELECT_LEVEL);
    }

    public static void Click(string path)
    {
        Assert.Equal(string.Empty, HostCommands.Execute("click " + path));
    }

    // the view of the shown window, else null
    public static T Pane<T>(WindowId id) where T : GComponent
    {
        WindowExtend win = WindowManager.GetWindow(id);
        return win != null && win.isShowing ? (T)win.contentPane : null;
    }

    // the next day: the day's videos and clears start again
    public static void NewDay()
    {
        PlayerPrefs.SetString("dailyData", "{\"dayOfYear\":0}");
        DailyDataModel.inst.Init();
    }
}
