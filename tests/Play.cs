// Test driver: brings the one shared game to a state as a player would, through the host's
// commands and scenes, and reads what the screen shows.
using System;
using System.Collections.Generic;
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

    // the host's commands ("click PATH", "hit NAME", "wait SECONDS", ...), each one accepted
    public static void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            Assert.Equal(string.Empty, HostCommands.Execute(c));
        }
    }

    // whether "click PATH" finds a shown object there
    public static bool Shows(string path)
    {
        return HostCommands.Find(path) != null;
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
        return Shown<UI.Lobby.UISelectLevel>();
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

    // the click on stage card i of level select
    public static string Card(int i)
    {
        return "click levelListHolder/lstLevel/" + i + "/comCard/imgCard";
    }

    // from the lobby into stage i of the play order by its card (its loading tip already seen)
    public static void FromCard(int i)
    {
        Lobby();
        StageModel.inst.SaveGuideRecord((int)StageTempletData.lstData[i].stageId);
        Do(Card(i), "wait 1");
        Assert.Equal(StageTempletData.lstData[i].sceneFileName, Scene);
    }

    // the runner shop, opened by tapping "role_change" in the lobby
    public static UI.Lobby.UIShopRunnerFrame RunnerShop()
    {
        Lobby();
        Do("tap role_change");
        return Shown<UI.Lobby.UIShopRunnerFrame>();
    }

    // the shop's turn buttons bring runner card i to the middle, where its buttons are
    public static void Turn(UI.Lobby.UIShopRunnerFrame shop, int i)
    {
        while (shop.lstRunner.selectedIndex != i)
        {
            Do(shop.lstRunner.selectedIndex < i ? "click btnRight" : "click btnLeft");
        }
    }

    // a stage with goals and no record yet, so its goals are all open
    public static bool Unplayed(StageTemplet s)
    {
        return s.worldType != WorldType.GUIDE && StageModel.inst.GetRecord(s.worldType, s.stageId) == null;
    }

    // into the last unplayed stage of the play order
    public static StageTemplet FreshStage()
    {
        return Stage(StageTempletData.lstData.FindLastIndex(Unplayed));
    }

    // the shown window, or the view of the shown window, that is a T; else null
    public static T Shown<T>() where T : GComponent
    {
        foreach (GObject child in GRoot.inst.GetChildren())
        {
            Window win = child as Window;
            if (win is T)
            {
                return (T)child;
            }
            if (win != null && win.contentPane is T)
            {
                return (T)win.contentPane;
            }
        }
        return null;
    }

    public static UIGameUIFrame Frame
    {
        get { return Shown<UIGameUIFrame>(); }
    }

    public static Runner Runner
    {
        get { return (Runner)UnityEngine.Object.FindObjectOfType(typeof(Runner)); }
    }

    public static T Field<T>(object obj, string name)
    {
        return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
    }

    // the names of the sounds heard while the action runs
    public static List<string> Heard(Action action)
    {
        List<string> heard = new List<string>();
        Action<AudioClip> handler = clip => heard.Add(clip.name);
        AudioSource.onHeard += handler;
        try
        {
            action();
        }
        finally
        {
            AudioSource.onHeard -= handler;
        }
        return heard;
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

    // the next day: the day's videos and clears start again
    public static void NewDay()
    {
        PlayerPrefs.SetString(PrefsDef.DAILY_DATA, "{\"dayOfYear\":0}");
        DailyDataModel.inst.Init();
    }
}
