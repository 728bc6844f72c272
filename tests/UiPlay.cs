// Helpers of the window tests (jobs 4, 15-24): clicks as the host's "click PATH" gives them,
// the view of a shown window, and a new day.
using FairyGUI;
using UnityEngine;
using Xunit;

static class UiPlay
{
    public static void Click(string path)
    {
        Play.Do("click " + path);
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
