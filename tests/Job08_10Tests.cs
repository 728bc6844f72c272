// Jobs 8-10: stage start, runner control, level objects (the host's placeholder stage).
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class Job08_10Tests
{
    static float Timer()
    {
        return float.Parse(Play.Frame.txtTimer.text, CultureInfo.InvariantCulture);
    }

    // whether a sound whose name starts so is heard while the commands run
    static bool Sounds(string name, params string[] commands)
    {
        return Play.Heard(() => Play.Do(commands)).Exists(n => n.StartsWith(name));
    }

    [Fact]
    public void Job08_StageStartsThroughSceneLoadThenTheGameFrameWithTimerLivesBallsAndMusic()
    {
        Play.Lobby();
        StageTemplet t = StageTempletData.lstData[1];
        LobbyUtility.EnterStage(t);   // as its card does (job 5)
        List<string> scenes = new List<string> { Play.Scene };
        for (int i = 0; i < 10; i++)
        {
            EngineHost.RunFrame();
            if (scenes[scenes.Count - 1] != Play.Scene)
            {
                scenes.Add(Play.Scene);
            }
        }
        Assert.Equal(new[] { SceneName.LOBBY, SceneName.SCENE_LOAD, t.sceneFileName }, scenes);

        // the game frame was open for the runner's start: the black cover has gone, the timer runs
        Play.Wait(1f);
        Assert.False(Play.Frame.blackTop.visible);
        float time = Timer();
        Assert.InRange(time, 0.5f, 1.5f);
        Play.Wait(1f);
        Assert.True(Timer() > time);
        Assert.Equal("x" + CharModel.inst.reliveCount, Play.Frame.txtLifeNum.text);
        Assert.True(Play.Frame.iconSoccer.visible);
        Assert.EndsWith("/1", Play.Frame.txtSoccerProgress.text);
        AudioSource music = Play.Field<AudioSource>(SoundTool.inst, "_bgmSource");
        Assert.Equal("brazil", music.clip.name);
        Assert.Equal(!SoundTool.inst.IsMute(), music.isPlaying);

        // no ball count on a guide stage
        Play.Stage(0);
        Assert.False(Play.Frame.iconSoccer.visible);
    }

    [Fact]
    public void Job09_LeftTapSwitchesColour_RightTapJumpsTwiceAtMost_OtherColourKills()
    {
        Play.Stage(1);
        Runner r = Play.Runner;
        Assert.Equal(GameDefine.colorB, Play.Field<Color>(r, "_nowColor"));
        Assert.Equal(1, Play.Count(MsgType.RUNNER_CHANGE_COLOR, () => Assert.True(Sounds("Woosh", "touch left"))));
        Assert.Equal(GameDefine.colorA, Play.Field<Color>(r, "_nowColor"));

        Assert.True(Sounds("Jump", "touch right"));
        Assert.Equal(1, Play.Field<int>(r, "_jumpCount"));
        Play.Do("touch right", "touch right");
        Assert.Equal(2, Play.Field<int>(r, "_jumpCount"));

        // the same colour lands on it (landing effect), a switch just before a landing speeds up,
        // the other colour kills
        Assert.Equal(0, Play.Count(MsgType.RUNNER_DEAD, () => Assert.True(Sounds("Landing", "hit CubeA"))));
        Assert.Equal(0, Play.Field<int>(r, "_jumpCount"));
        Assert.NotNull(EngineHost.Find("luodi_block(Clone)"));
        Assert.True(Sounds("LateColorSwitch", "touch left; hit CubeB"));
        Assert.Equal(1, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("hit CubeA")));
    }

    [Fact]
    public void Job10_BallSkateboardAndGuideTrigger()
    {
        Play.FreshStage();
        StageAchieveManager m = StageAchieveManager.inst;
        Assert.Equal(0, m.GetAchieve(1).GetProgressValue());
        Assert.True(Sounds("CoinPickup0", "hit RewardItem"));
        Assert.Equal(1, m.GetAchieve(1).GetProgressValue());
        Assert.Equal("1/1", Play.Frame.txtSoccerProgress.text);
        Assert.Null(EngineHost.Find("RewardItem"));
        Assert.NotNull(EngineHost.Find("Sphere_pickup1(Clone)"));


        // level objects the placeholder lacks, placed as a level would have them
        GameObject board = new GameObject("HuaBan");
        board.AddComponent<BoxCollider>().isTrigger = true;
        board.AddComponent<HuaBan>();
        Play.Do("hit HuaBan");
        Assert.False(board.activeSelf);
        Assert.True(RunnerModel.inst.hasHuaban);
        Assert.True(Play.Frame.barItemTimer.visible);
        Play.Wait(3.5f);
        Assert.False(RunnerModel.inst.hasHuaban);
        Assert.False(Play.Frame.barItemTimer.visible);

        GuideTrigger guide = new GameObject("GuideTrigger").AddComponent<GuideTrigger>();
        guide.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        guide.guideId = 2;
        guide.checkJump = true;
        guide.timeScale = 0.1f;
        Play.Do("hit GuideTrigger");
        Assert.True(Play.Frame.comGuide.visible);
        Assert.Equal(1, Play.Frame.comGuide.cGuide.selectedIndex);
        Assert.Equal(0.1f, Time.timeScale);
        Play.Do("touch right");
        Assert.False(Play.Frame.comGuide.visible);
        Assert.Equal(1f, Time.timeScale);
    }
}
