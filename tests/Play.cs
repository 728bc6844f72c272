// Test driver: brings the one shared game to a state as a player would, through the host's
// commands and scenes, and reads what the screen shows.
using System;
using System.Reflection;
using FairyGUI;
using UI.Chameleon;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

static class Play
{
    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            Assert.Equal(string.Empty, HostCommands.Execute(c));
        }
    }

    public static void Wait(float seconds)
    {
        HostCommands.Wait(seconds);
    }

    // a returning player (guide stage 1 passed, today's sign-in taken) in level select; the
    // rate-us prompt that the day's clears may bring is closed unless asked for
    public static UI.Lobby.UISelectLevel Lobby(bool keepRateUs = false)
    {
        Time.timeScale = 1;
        if (StageModel.inst.GetRecord(WorldType.GUIDE, 1) == null)
        {
            StageModel.inst.UpdateRecord(WorldType.GUIDE, 1, 30f, true, true, true);
        }
        CharModel.inst.sevenRewardLastDay = DateTime.Now.DayOfYear;
        LobbyUtility.OpenLobby();
        Wait(2f);
        if (!keepRateUs && WindowManager.GetWindow(WindowId.RATE_US) != null)
        {
            WindowManager.Close(WindowId.RATE_US);
        }
        Assert.NotNull(Win<SelectLevelWindow>());
        return (UI.Lobby.UISelectLevel)Win<SelectLevelWindow>().contentPane;
    }

    // from the lobby into stage i of the play order (its loading tip already seen)
    public static StageTemplet Stage(int i)
    {
        Lobby();
        StageTemplet t = StageTempletData.lstData[i];
        StageModel.inst.SaveGuideRecord((int)t.stageId);
        LobbyUtility.EnterStage(t);
        Wait(2f);
        Assert.Equal(t.sceneFileName, Scene);
        return t;
    }

    // the last stage of the play order that has no record yet, so its goals are all open
    public static StageTemplet FreshStage()
    {
        return Stage(StageTempletData.lstData.FindLastIndex(s => s.worldType != WorldType.GUIDE && StageModel.inst.GetRecord(s.worldType, s.stageId) == null));
    }

    public static T Win<T>() where T : Window
    {
        foreach (GObject child in GRoot.inst.GetChildren())
        {
            if (child is T)
            {
                return (T)child;
            }
        }
        return null;
    }

    public static UIGameUIFrame Frame
    {
        get { return (UIGameUIFrame)Win<GameUIWindow>().contentPane; }
    }

    public static Runner Runner
    {
        get { return (Runner)UnityEngine.Object.FindObjectOfType(typeof(Runner)); }
    }

    public static T Field<T>(object obj, string name)
    {
        return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
    }

    // counts the messages of one type sent while the action runs
    public static int Count(MsgType type, Action action)
    {
        int count = 0;
        Action<object> handler = o => count++;
        Message.AddListener(type, handler);
        try
        {
            action();
        }
        finally
        {
            Message.RemoveListener(type, handler);
        }
        return count;
    }
}
