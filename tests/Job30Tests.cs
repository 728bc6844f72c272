// Job 30: helpers (CharTool, WindowManager, UBB text, country code, timers, main-thread dispatch,
// UI particles, image effects, camera follow); the mail and store links are checked in job 22.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the shared engine by hand: EngineHost.RunFrame advances one frame and Play.Wait
/// advances a span of game time, so callbacks, timers and tweens only move when a test steps them.
/// </summary>
public class Job30Tests
{
    /// <summary>
    /// Window ids only these tests register, so WindowManager keeps these windows apart from the
    /// game's own.
    /// </summary>
    enum TestWindowId { REENTRANT, FADING }

    // a window that scales out when it closes
    class FadingWindow : WindowExtend
    {
        public FadingWindow()
        {
            // With ScaleOut, an animated close (Close(id, true)) scales the content out before
            // hiding it, which the FADING part of the window test relies on.
            fadeOutType = FadeOutType.ScaleOut;
        }
    }

    // a window that calls back while it opens (OnInit) and while it closes (OnHide)
    class ReentrantWindow : WindowExtend
    {
        /// <summary>
        /// One-shot hooks that a test sets just before opening or closing the window.
        /// </summary>
        public static Action onInit, onHide;

        protected override void OnInit()
        {
            base.OnInit();
            // The hook is read and cleared before it runs, so a nested Open or Close made inside
            // it cannot fire it a second time.
            Action a = onInit;
            onInit = null;
            if (a != null) a();
        }

        protected override void OnHide()
        {
            // The hook runs before base.OnHide, while the manager still counts the window as
            // closing.
            Action a = onHide;
            onHide = null;
            if (a != null) a();
            base.OnHide();
        }
    }

    // frames until the condition holds, for at most that long
    static void Frames(float seconds, Func<bool> until)
    {
        // One step is one frame at the target rate: at 60 fps the step is about 0.0167 s, so
        // Frames(10, ...) runs at most about 600 frames.
        float step = 1f / Application.targetFrameRate;
        // The condition is checked before each frame, so no frame runs if it already holds;
        // elapsed time is counted in steps, not read from Time.time.
        for (float t = 0; t < seconds && !until(); t += step)
        {
            EngineHost.RunFrame();
        }
    }

    static void Remove(params GameObject[] objects)
    {
        foreach (GameObject go in objects)
        {
            UnityEngine.Object.Destroy(go);
        }
        // Destroy takes effect at the end of a frame, so one more frame is run before the next
        // test.
        EngineHost.RunFrame();
    }

    [Fact]
    public void Job30_CharToolCallsBackOnceTheRewardWindowHasPlayed()
    {
        // (the amounts are checked by the shops and the sign-in, the counters' refresh by job 24)
        bool paid = false, lived = false;
        CharTool.AddGold(100, () => paid = true);
        // The callback is not called during AddGold itself, only after later frames.
        Assert.False(paid);
        Frames(10, () => paid);
        Assert.True(paid);

        CharTool.AddRelive(5, () => lived = true);
        Assert.False(lived);
        Frames(10, () => lived);
        Assert.True(lived);
    }

    [Fact]
    public void Job30_WindowManagerRefusesAWindowThatIsOpeningOrClosing()
    {
        TestWindowId id = TestWindowId.REENTRANT;
        WindowManager.Register(id, "Common", typeof(UI.Common.CommonBinder), typeof(UI.Common.UIConfirmWindow), typeof(ReentrantWindow), false);
        // opened or closed while it opens: refused, one window stays open
        bool again = false;
        // Inside OnInit the window is still opening, so both the nested Open and the nested Close
        // must be refused.
        ReentrantWindow.onInit = () => { WindowManager.Open(id, () => again = true); WindowManager.Close(id); };
        WindowManager.Open(id);
        Assert.Single(WindowManager.GetWindows(id));
        // Once Open returns, the window counts as opened and no longer as opening.
        Assert.True(WindowManager.IsOpened(id) && !WindowManager.IsOpening(id));
        Assert.True(WindowManager.GetWindow(id).isShowing);
        WindowManager.Open(id);
        Assert.Single(WindowManager.GetWindows(id));

        // opened while it closes: refused; once closed it opens again
        ReentrantWindow.onHide = () => WindowManager.Open(id, () => again = true);
        WindowManager.Close(id);
        Assert.False(again);
        Assert.Empty(WindowManager.GetWindows(id));
        Assert.False(WindowManager.IsOpened(id) || WindowManager.IsClosing(id));
        WindowManager.Open(id);
        Assert.True(WindowManager.GetWindow(id).isShowing);
        WindowManager.Close(id);
        Assert.Empty(WindowManager.GetWindows(id));

        // a window only hidden after scaling out is whole again when shown again
        id = TestWindowId.FADING;
        WindowManager.Register(id, "Common", typeof(UI.Common.CommonBinder), typeof(UI.Common.UIConfirmWindow), typeof(FadingWindow), false);
        WindowManager.Open(id);
        // The window is still returned by GetWindow after this close, only hidden; the half-second
        // wait lets the scale-out finish.
        WindowManager.Close(id, true);
        Play.Wait(0.5f);
        WindowExtend hidden = WindowManager.GetWindow(id);
        Assert.False(hidden.isShowing);
        WindowManager.Open(id);
        // Showing it again must reset the faded alpha and the shrunken scale.
        Assert.True(hidden.isShowing);
        Assert.Equal(1f, hidden.alpha);
        Assert.Equal(Vector2.one, hidden.contentPane.scale);
        WindowManager.Close(id);
    }

    [Fact]
    public void Job30_UbbBrTagAndColourText()
    {
        FairyGUI.Utils.UBBParser parser = new MyUBBParser();
        Assert.Equal("a<br>b", parser.Parse("a[br]b"));
        Assert.Equal("a<br>b", parser.Parse("a[br][/br]b"));
        Assert.Equal("[color=#f00]x[/color]", TextTool.FormatUbbColorText("x", "#f00"));
        // Two colours become four gradient entries, alternating: #f00,#00f,#f00,#00f.
        Assert.Equal("[color=#f00,#00f,#f00,#00f]Hi[/color]", TextTool.FormatUbbGradientText("Hi", "#f00", "#00f"));
    }

    [Fact]
    public void Job30_CountryCodeFallsBackToTheSystemLanguage()
    {
        // no device locale here: the fixed code falls back to the system language
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // With ru-RU as UI culture and no device locale, the plain code stays empty and the fixed
        // code takes the culture's region, RU.
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Assert.Equal("", LocalUtil.CurCountryCode);
        Assert.Equal("RU", LocalUtil.CurFixedCountryCode);
        // The culture is put back so later tests see the process default.
        CultureInfo.CurrentUICulture = culture;
    }

    [Fact]
    public void Job30_ActiveTimeCounterLeavesPausesOut()
    {
        ActiveTimeCounter c = ActiveTimeCounter.inst;
        uint id = c.CreateTimeCounter();
        EngineHost.RunFrame();
        c.TimeStart(id);
        float run = 0;
        // Each pass runs 0.2 s, pauses, then waits 0.2 s paused; only the running spans go into
        // run, so after two passes run is about 0.4 s.
        for (int i = 0; i < 2; i++)
        {
            float from = Time.time;
            Play.Wait(0.2f);
            c.TimePause(id);
            run += Time.time - from;
            Play.Wait(0.2f);
            // Pausing twice and continuing twice checks that repeated calls change nothing.
            c.TimePause(id);
            c.TimeContinue(id);
            c.TimeContinue(id);
            Assert.Equal(run, c.GetTime(id), 4);
        }
        c.RemoveTimeCounter(id);
        // A removed counter reads as zero.
        Assert.Equal(0f, c.GetTime(id));
    }

    [Fact]
    public void Job30_TimeManagerOneShotRepeatAndRemove()
    {
        int once = 0, every = 0, removed = 0;
        Action byCallback = () => removed++;
        TimeManager.Add(0.1f, () => once++);
        uint id = TimeManager.Add(0.1f, () => every++, true);
        TimeManager.Add(0.1f, byCallback);
        TimeManager.Add(0.2f, byCallback, true);
        // This single call removes both timers that use byCallback, the 0.1 s one-shot and the 0.2
        // s repeating one, so removed stays 0.
        TimeManager.Remove(byCallback, true);
        Play.Wait(1f);
        Assert.Equal(1, once);
        // Repeating every 0.1 s over 1 s gives about ten calls; the range allows for frame-step
        // rounding.
        Assert.InRange(every, 8, 10);
        Assert.Equal(0, removed);
        TimeManager.Remove(id);
        int count = every;
        Play.Wait(0.5f);
        Assert.Equal(count, every);
    }

    [Fact]
    public void Job30_DispatcherRunsWorkFromAnotherThreadOnTheFrame()
    {
        int ran = -1;
        // The worker only enqueues; Join ensures the enqueue finished, and ran changes only when a
        // main-thread frame drains the queue.
        Thread other = new Thread(() => UnityMainThreadDispatcher.Instance().Enqueue(() => ran = Environment.CurrentManagedThreadId));
        other.Start();
        other.Join();
        Assert.Equal(-1, ran);
        EngineHost.RunFrame();
        Assert.Equal(Environment.CurrentManagedThreadId, ran);
    }

    [Fact]
    public void Job30_UIParticlesEndDisposeAndFly()
    {
        GameObject fx = new GameObject("fx");
        ParticleSystem.MainModule main = fx.AddComponent<ParticleSystem>().main;
        main.loop = false;
        // Not looping, 0.5 s of emission and 0.2 s lifetime: the effect ends near 0.7 s.
        main.duration = 0.5f;
        main.startLifetime = 0.2f;
        bool ended = false, looped = false, flew = false;
        UIParticle p = UIParticleTool.PlayParticle(fx, Vector3.zero, () => ended = true);
        // The effect plays a copy, so fx stays unchanged as the template for later calls.
        GameObject copy = p.particle;
        Assert.True(copy.GetComponent<ParticleSystem>().isPlaying);
        // the last particle, emitted at 0.5 s, lives 0.2 s more
        Play.Wait(0.6f);
        Assert.False(ended);
        Frames(2f, () => ended);
        // One more frame lets the copy's Destroy take effect; Unity's == then reports the
        // destroyed object as null.
        EngineHost.RunFrame();
        Assert.True(ended && copy == null);

        UIParticleTool.FlyParticle(fx, new List<Vector3> { Vector3.zero, new Vector3(50, 80, 0), new Vector3(100, 100, 0) }, 0.3f, null, () => flew = true);
        main.loop = true;
        UIParticle endless = UIParticleTool.PlayParticle(fx, GRoot.inst, Vector2.zero, true, -1, () => looped = true);
        Play.Wait(1f);
        Assert.True(flew);
        // A looping effect never reaches its end within the second, so its end callback stays
        // uncalled.
        Assert.False(looped);
        endless.Dispose();

        // an effect made without auto-play plays when told to
        UIParticle later = new UIParticle(fx, false);
        later.Play();
        Play.Wait(0.1f);
        Assert.True(later.particle.GetComponent<ParticleSystem>().isPlaying);
        later.Dispose();

        // a path in a container's coordinates ends where that point of the container is
        GComponent box = new GComponent();
        box.SetXY(200, 100);
        GRoot.inst.AddChild(box);
        flew = false;
        UIParticleTool.FlyParticle(fx, new List<Vector3> { Vector3.zero, new Vector3(100, 0, 0) }, 0.3f, box, () => flew = true);
        Transform flying = box.GetChildAt(0).displayObject.cachedTransform;
        Play.Wait(1f);
        Assert.True(flew);
        // The path ends at (100, 0) inside a box at (200, 100), which is (300, 100) in GRoot;
        // screen y runs upward, so the point is (300, Screen.height - 100).
        Assert.Equal(StageCamera.main.ScreenToWorldPoint(new Vector2(300, Screen.height - 100)), flying.position);
        box.Dispose();
        Remove(fx);
    }

    [Fact]
    public void Job30_ImageEffectsOnACameraAndTheTextFilter()
    {
        GameObject blurCam = new GameObject("blurCam"), dofCam = new GameObject("dofCam");
        GaussianBlur blur = blurCam.AddComponent<GaussianBlur>();
        Camera cam = blurCam.GetComponent<Camera>();
        // SendMessage calls the render hooks directly; without a shader the camera is not
        // redirected.
        blurCam.SendMessage("OnPreRender");
        Assert.Null(cam.targetTexture);
        blur.shader = new Shader("blur");
        blurCam.SendMessage("OnPreRender");
        // With a shader the camera renders into a texture scaled down by the shift, e.g. 1920 >> 2
        // = 480 wide; OnPostRender clears the target again.
        Assert.Equal(Screen.width >> blur.downSample, cam.targetTexture.width);
        blurCam.SendMessage("OnPostRender");
        Assert.Null(cam.targetTexture);

        Camera dofCamera = dofCam.AddComponent<Camera>();
        MyDepthOfField dof = dofCam.AddComponent<MyDepthOfField>();
        // After one frame the depth effect has turned on depth textures and disabled itself.
        EngineHost.RunFrame();
        Assert.Equal(DepthTextureMode.Depth, dofCamera.depthTextureMode);
        Assert.False(dof.enabled);
        Remove(blurCam, dofCam);

        GTextField field = new GTextField();
        Material own = field.displayObject.material;
        TextBlendTextureFilter filter = new TextBlendTextureFilter(null);
        filter.target = field.displayObject;
        // Setting a target swaps the text's material; Dispose puts the original back.
        Assert.NotSame(own, field.displayObject.material);
        filter.Update();
        filter.Dispose();
        Assert.Same(own, field.displayObject.material);
    }

    [Fact]
    public void Job30_CameraFollowOffsetsOnSpeedUpAndShakesBackOnDeath()
    {
        GameObject runner = new GameObject("runner"), camera = new GameObject("followCam");
        camera.transform.parent = runner.transform;
        camera.transform.localPosition = new Vector3(-5, 2, 0);
        camera.AddComponent<Animator>();
        camera.AddComponent<CameraFollow>().followTarget = runner;
        EngineHost.RunFrame();
        RunnerModel.inst.Reset();
        RunnerModel.inst.isLightningSpeedUp = true;
        Play.Wait(1f);
        // Speed-up moves the camera from local x -5 to -9 within a second.
        Assert.Equal(-9f, camera.transform.localPosition.x, 2);
        Message.Send(MsgType.RUNNER_DEAD);
        Play.Wait(0.2f);
        // The death message returns it to its starting local position within 0.2 s.
        Assert.Equal(new Vector3(-5, 2, 0), camera.transform.localPosition);
        // The model is reset so later tests do not start sped up; removing runner also destroys
        // its child camera.
        RunnerModel.inst.Reset();
        Remove(runner);
    }
}
