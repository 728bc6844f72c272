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
        Assert.EndsWith("/2", Play.Frame.txtSoccerProgress.text);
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
        // a second speed-up landing while the first runs (0.3 s, or 0.4 s for runner 4) lasts its
        // own full time
        Assert.Equal(0, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("touch left; hit CubeA; wait 0.22; touch left; hit CubeB; wait 0.2")));
        Assert.True(RunnerModel.inst.isSwitchColorSpeedUp);
        // a switch in the air after jumping off lives, one while standing on a platform kills; a
        // contact typed while the runner lies dead does not reach it
        Assert.Equal(0, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("touch right", "touch left")));
        Assert.Equal(1, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("hit CubeA", "touch left")));
        Assert.Equal(1, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("wait 1", "hit CubeA", "hit CubeA", "wait 1")));
        // a red door while the red platform's delay runs kills at once; the next red landing
        // kills again
        Assert.Equal(2, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("hit CubeA; hit CrossA", "wait 1", "hit CubeA", "wait 1")));
    }

    [Fact]
    public void Job10_PickUpsSpeedUpsFanGateJumpGuideTurnAndTriggeredObjects()
    {
        Play.FreshStage();
        Runner r = Play.Runner;
        // the ball and the flag count towards the balls goal, each with its effect and sound
        Assert.Equal(0, StageAchieveManager.inst.GetAchieve(1).GetProgressValue());
        Assert.True(Sounds("CoinPickup0", "hit RewardItem"));
        Assert.Equal("1/2", Play.Frame.txtSoccerProgress.text);
        Assert.Null(EngineHost.Find("RewardItem"));
        Assert.NotNull(EngineHost.Find("Sphere_pickup1(Clone)"));
        Assert.True(Sounds("CoinPickup2", "hit Flag"));
        Assert.Equal("2/2", Play.Frame.txtSoccerProgress.text);
        Assert.NotNull(EngineHost.Find("Guoqi_pickup1(Clone)"));

        // lightning: 1 s at lightningSpeedUp; the skateboard's timer bar runs out
        float x = r.transform.position.x;
        Play.Do("hit Lightning");
        Assert.InRange(r.transform.position.x - x, r.lightningSpeedUp - 1f, r.lightningSpeedUp + 1f);
        GameObject board = EngineHost.Find("HuaBan");
        Play.Do("hit HuaBan");
        Assert.False(board.activeSelf);
        Assert.True(RunnerModel.inst.hasHuaban);
        Assert.True(Play.Frame.barItemTimer.visible);
        Play.Wait(3.5f);
        Assert.False(RunnerModel.inst.hasHuaban);
        Assert.False(Play.Frame.barItemTimer.visible);

        // from a landing, the fan lifts the runner (40 against gravity's 30) until it leaves
        Rigidbody body = r.GetComponent<Rigidbody>();
        Play.Do("hit CubeB; hit Fan");
        Assert.True(body.velocity.y > 5f);
        Play.Do("leave Fan");
        Assert.True(body.velocity.y < 0f);

        // the gate switches colour; the jump pad lands at its target
        Assert.Equal(1, Play.Count(MsgType.RUNNER_CHANGE_COLOR, () => Play.Do("hit ChangeColorDoor")));
        Assert.Equal(GameDefine.colorA, Play.Field<Color>(r, "_nowColor"));
        Assert.NotNull(EngineHost.Find("Scene_door_FX(Clone)"));
        Play.Do("hit JumpStart");
        Assert.True((EngineHost.Find("JumpTarget").transform.position - r.transform.position).magnitude < 1f);

        // the guide waits for the right tap in slow motion (once the jump has ended: no contact
        // reaches the runner's collider while it is off)
        Play.Do("wait 0.1", "hit GuideTrigger");
        Assert.True(Play.Frame.comGuide.visible);
        Assert.Equal(1, Play.Frame.comGuide.cGuide.selectedIndex);
        Assert.Equal(0.1f, Time.timeScale);
        Play.Do("touch right");
        Assert.False(Play.Frame.comGuide.visible);
        Assert.Equal(1f, Time.timeScale);

        // objects set off by their triggers: the ball drops, the runway rotates, the particles play
        Transform soccer = EngineHost.Find("DropSoccer").transform;
        float y = soccer.position.y;
        ParticleSystem particles = EngineHost.Find("ParticleTrigger").GetComponent<ParticleTrigger>().lstParticle[0];
        Assert.False(particles.isPlaying);
        Play.Do("hit SoccerTrigger", "hit PlatTrigger", "hit ParticleTrigger");
        Assert.True(soccer.position.y < y - 10f);
        Assert.True(EngineHost.Find("RotateRunway").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("pointRotation"));
        Assert.True(particles.isPlaying);

        // the runner turns to run along z
        Play.Do("hit RunToDirection");
        Assert.Equal(RunDirection.Z, RunnerModel.inst.runDirection);
        Assert.InRange(r.transform.position.z, 8f, 12f);
    }

    [Fact]
    public void Job10_ColouredObjectsKillOrPass_LockCubeOpensWithGoals1And2_MovieStopsTheRunnerUntilItsEnd()
    {
        StageTemplet t = Play.FreshStage();
        // a jump pad ends the lightning and the skateboard: no boost, no board
        Play.Do("hit HuaBan", "hit Lightning; hit JumpStart", "wait 1");
        Assert.False(RunnerModel.inst.HasSpeedUp());
        Assert.False(Play.Runner.GetComponentInChildren<PlayerCom>().huaban.activeSelf);

        // the runner is blue: blue objects and plain ones let it on, red and black ones kill
        foreach ((string name, int deaths) in new[] { ("AutoWayB", 0), ("CrossB", 0), ("DropSoccer", 0), ("Seesaw", 0),
            ("AutoWayA", 1), ("CrossA", 1), ("BlackCube", 1), ("Plane", 1), ("LockCube", 1) })
        {
            Assert.Equal(deaths, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("hit " + name, "wait 1")));
        }

        // a cutscene stops the runner where it stands and plays its clip; at its end the runner runs
        // on, its steps heard
        Play.Do("hit Movie");
        Assert.Equal(EngineHost.Find("Movie").transform.position, Play.Runner.transform.position);
        Assert.True(Play.Runner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Cutscene"));
        Assert.True(Sounds("Step", "wait 2"));
        Assert.True(Play.Runner.transform.position.x > EngineHost.Find("Movie").transform.position.x);

        // with goals 1 and 2 in the record the lock cube opens blue
        StageModel.inst.UpdateRecord(t.worldType, t.stageId, 30f, true, true, true);
        Play.Stage(StageTempletData.lstData.IndexOf(t));
        Assert.Equal(0, Play.Count(MsgType.RUNNER_DEAD, () => Play.Do("hit LockCube", "wait 1")));
        Assert.Null(EngineHost.Find("Lock"));
    }
}
