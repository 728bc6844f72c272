/*
 * Drives the in-run HUD: a start-to-end progress marker, a run timer stored in SettleModel, a
 * countdown bar for the boost pickup, pause with a timed resume, black half-screen covers for the
 * start and death effects, and the relive prompt. Message listeners and a repeating timer are
 * added in InitControl from OnInit and removed in ReleaseControl from Dispose, so both lists must
 * stay matched. On death in a non-guide stage with a relive point, the prompt decides the outcome.
 * Expiry, the buttons and the video path all end in ReliveResultHandle, which restores the normal
 * state, plays the death fade and sends RELIVE_ASK_COMPLETE.
 */
using System;
using DG;
using DG.Tweening;
using FairyGUI;
using UI.Chameleon;
using UnityEngine;

public class GameUIWindow : WindowExtend
{
    private enum StateControl
    {
        NORMAL,
        RELIVE_ASK,
    }

    private const float DEAD_EFFECT_SECOND = 1f;                // 死亡效果时间
    private const float RELIVE_COUNTDOWN_SECOND = 5f;           // 复活游戏时的倒计时时间

    /// <summary>
    /// Whole seconds left in the relive prompt; starts at 5 and drops by one on each TimeManager
    /// tick.
    /// </summary>
    private int _askCountSecond = 0;                          // 游戏暂停，问用户是否要复活的倒计时
    private float _continueBuffer = 3f;                         // 从暂停恢复游戏等待时间

    /// <summary>
    /// Each black cover is half the window tall; the value is set in OnInit.
    /// </summary>
    private float _halfHeight = 0;
    private SettleModel _settleModel = null;

    /// <summary>
    /// Gates OnTimerTick, so the run timer and the boost countdown freeze on death, at the goal or
    /// while paused.
    /// </summary>
    private bool _isTimerStop = false;

    private float _huaBanTimer = 0;                             // 计算拿到满减器的时间
    private bool _isOnHuaBan = false;                           // 是否拿到了满减器

    private float _runPercent = 0;                              // 角色跑的进度
    private UIGameUIFrame _gameUIFrame;

    private GTweener _effectTop = null;
    private GTweener _effectButtom = null;

    private uint _timeIdRelive = 0;               // 初始化时间Id

    public GameUIWindow()
    {
        fitType = FitScreen.FullScreen;
    }

    protected override void OnInit()
    {
        base.OnInit();
        _gameUIFrame = contentPane as UIGameUIFrame;
        _halfHeight = height / 2;
        _settleModel = SettleModel.Inst;
        // Reset runs before InitView and InitControl, so the timer starts at 0 for this window.
        _settleModel.Reset();
        InitView();
        InitControl();
        Debug.Log("====>GameUIWindow.OnInit");
    }

    public override void Dispose()
    {
        ReleaseControl();
        if (_settleModel != null)
        {
            _settleModel.Release();
            _settleModel = null;
        }
        // Pause sets timeScale to 0. Restoring it here keeps the game from staying frozen if the
        // window closes while paused.
        Time.timeScale = 1;
        base.Dispose();
    }

    private void InitView()
    {
        HideGuideCom();
        _gameUIFrame.blackTop.width = width;
        _gameUIFrame.blackTop.height = _halfHeight;
        _gameUIFrame.blackBottom.width = width;
        _gameUIFrame.blackBottom.height = _halfHeight;

        RefreshReliveNum();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // 起点到终点的进度条变化
        _runPercent = (SceneObjManager.runnerPos.position.x - SceneObjManager.startPos.position.x) / (SceneObjManager.endPos.position.x - SceneObjManager.startPos.position.x);
        // The progress is a fraction of the start-to-end distance and is not clamped. With start
        // 0, end 200 and runner 50 it is 0.25, which places the head a quarter of the way along
        // the bar.
        _gameUIFrame.pgsRun.imgHead.x = _gameUIFrame.pgsRun.width * _runPercent;

        if (SettleModel.Inst.stageTemplet.worldType != WorldType.GUIDE
            && StageAchieveManager.inst.GetAchieveStateByIndex(1) != AchieveState.INVALID)        // 是否有足球
        {
            // Shown only once the soccer achieve is valid; the progress text is rewritten every
            // frame.
            _gameUIFrame.iconSoccer.visible = true;
            _gameUIFrame.txtSoccerProgress.visible = true;
            var target = StageAchieveManager.inst.GetAchieve(1);
            _gameUIFrame.txtSoccerProgress.text = target.GetTargetProgress();
        }

    }

    private void RefreshReliveNum()
    {
        _gameUIFrame.txtLifeNum.text = string.Format("x{0}", CharModel.inst.reliveCount);
    }

    private void InitControl()
    {
        _gameUIFrame.btnPause.onClick.Add(OnPauseClick);

        Message.AddListener(MsgType.RESTART_RUN, OnRestart);
        Message.AddListener(MsgType.RUNNER_DEAD, OnRunnerDead);
        Message.AddListener(MsgType.HIT_END, OnHitEnd);
        Message.AddListener(MsgType.HIT_HUABAN, OnHuaBanGet);
        Message.AddListener(MsgType.GAME_CONTINUE, OnGameContinue);
        Message.AddListener(MsgType.ESCAPE_PRESSED, PressEscape);
        Message.AddListener(MsgType.SHOW_GUIDE_TEXT, OnShowGuideText);
        Message.AddListener(MsgType.HIDE_GUIDE_TEXT, OnHideGuideText);
        Message.AddListener(MsgType.SHOW_RELIVE_ASK, OnShowReliveAsk);
        Message.AddListener(MsgType.NOTIFY_USE_RELIVE_RESULT, OnUseReliveResult);
        Message.AddListener(MsgType.WATCH_VIEDO_TO_GET_RELIVE, OnWatchVideo);

        CharModel.inst.AddListener(CharEvent.RELIVE_UPDATE, OnReliveUpdate);

        // Interval 0.01 s with repeat 0, which FairyGUI Timers treats as repeating until removed.
        Timers.inst.Add(0.01f, 0, OnTimerTick);
    }

    private void ReleaseControl()
    {
        ReleaseBlackEffect();
        ReleaseAskCountdown();

        Message.RemoveListener(MsgType.RESTART_RUN, OnRestart);
        Message.RemoveListener(MsgType.RUNNER_DEAD, OnRunnerDead);
        Message.RemoveListener(MsgType.HIT_END, OnHitEnd);
        Message.RemoveListener(MsgType.HIT_HUABAN, OnHuaBanGet);
        Message.RemoveListener(MsgType.GAME_CONTINUE, OnGameContinue);
        Message.RemoveListener(MsgType.ESCAPE_PRESSED, PressEscape);
        Message.RemoveListener(MsgType.SHOW_GUIDE_TEXT, OnShowGuideText);
        Message.RemoveListener(MsgType.HIDE_GUIDE_TEXT, OnHideGuideText);
        Message.RemoveListener(MsgType.SHOW_RELIVE_ASK, OnShowReliveAsk);
        Message.RemoveListener(MsgType.NOTIFY_USE_RELIVE_RESULT, OnUseReliveResult);
        Message.RemoveListener(MsgType.WATCH_VIEDO_TO_GET_RELIVE, OnWatchVideo);

        CharModel.inst.RemoveListener(CharEvent.RELIVE_UPDATE, OnReliveUpdate);

        Timers.inst.Remove(OnTimerTick);
    }

    private void OnTimerTick(object param)
    {
        if (_isTimerStop)
        {
            return;
        }
        // Adds scaled frame time, which is 0 while timeScale is 0. N3 gives three decimals, so
        // 12.3456 shows as 12.346.
        _settleModel.timer += Time.deltaTime;
        _gameUIFrame.txtTimer.text = string.Format("{0:N3}", _settleModel.timer);

        if (_isOnHuaBan)
        {
            HuaBanCountDown();
        }
    }

    private void OnRunnerDead(object param)
    {
        Debug.Log("====>GameUIWindow.OnRunnerDead");

        // Freezes the run time at the moment of death.
        _isTimerStop = true;

        // 非新手关卡且存在复活点时，死亡效果由复活询问处理
        if (_settleModel.stageTemplet.worldType != WorldType.GUIDE
            && _settleModel.reliveStruct != null)
        {
            return;
        }

        PlayDeadEffect();
    }
    private void PlayDeadEffect()
    {
        // Killing running tweens first keeps a start tween from moving the covers during the fade.
        ReleaseBlackEffect();
        ResetBlackCover();
        // ResetBlackCover sets alpha to 1; dropping it to 0 here lets both halves fade in together
        // over DEAD_EFFECT_SECOND with QuadIn easing.
        _gameUIFrame.blackTop.alpha = 0;
        _gameUIFrame.blackBottom.alpha = 0;
        _effectTop = _gameUIFrame.blackTop.TweenFade(1, DEAD_EFFECT_SECOND).SetEase(FairyGUI.EaseType.QuadIn);
        _effectButtom = _gameUIFrame.blackBottom.TweenFade(1, DEAD_EFFECT_SECOND).SetEase(FairyGUI.EaseType.QuadIn);
    }

    private void ResetBlackCover()
    {
        SetBlackCoverVisible(true);
        // With the top half at y 0 and the bottom half at halfHeight, the two covers fill the
        // whole window.
        _gameUIFrame.blackTop.y = 0;
        _gameUIFrame.blackBottom.y = _halfHeight;
        _gameUIFrame.blackTop.alpha = 1;
        _gameUIFrame.blackBottom.alpha = 1;
    }

    private void OnRestart(object param)
    {
        Debug.Log("====>GameUIWindow.OnRestart");

        HideGuideCom();

        // A nonzero reliveStartTime means the run resumes from a relive point: with 12.5 the timer
        // continues from 12.5 instead of 0.
        if (_settleModel.reliveStartTime != 0)
        {
            _settleModel.timer = _settleModel.reliveStartTime;
        }
        else
        {
            _settleModel.timer = 0;
        }
        _isTimerStop = false;
        _isOnHuaBan = false;
        // Any boost countdown from before the restart is dropped.
        _gameUIFrame.barItemTimer.visible = false;

        PlayStartEffect();
    }

    private void SetBlackCoverVisible(bool isVisible)
    {
        _gameUIFrame.blackTop.visible = isVisible;
        _gameUIFrame.blackBottom.visible = isVisible;
    }
    private void PlayStartEffect()
    {
        ReleaseBlackEffect();
        ResetBlackCover();
        // The covers slide apart: the top moves fully above the window and the bottom fully below
        // it, both over 0.3 s. Only the bottom's completion hides them, which works because the
        // two durations match.
        _effectTop = _gameUIFrame.blackTop.TweenMoveY(-_halfHeight, 0.3f);
        _effectButtom = _gameUIFrame.blackBottom.TweenMoveY(height, 0.3f).OnComplete(() =>
        {
            SetBlackCoverVisible(false);
        });
    }

    private void ReleaseBlackEffect()
    {
        if (_effectTop != null)
        {
            _effectTop.Kill();
            _effectTop = null;
        }
        if (_effectButtom != null)
        {
            _effectButtom.Kill();
            _effectButtom = null;
        }
    }

    private void OnHitEnd(object param)
    {
        Debug.Log("====>GameUIWindow.OnHitEnd");

        // Reaching the end stops the timer and clears the boost bar.
        _isTimerStop = true;
        _isOnHuaBan = false;
        _gameUIFrame.barItemTimer.visible = false;
    }

    private void OnHuaBanGet(object param)
    {
        Debug.Log("====>GameUIWindow.OnHuaBanGet");
        _gameUIFrame.barItemTimer.visible = true;
        _isOnHuaBan = true;
        // A second pickup restarts the bar at full and the elapsed time at 0.
        _gameUIFrame.barItemTimer.value = 100;
        _huaBanTimer = 0;
    }

    private void HuaBanCountDown()
    {
        _huaBanTimer += Time.deltaTime;

        // The bar shows the remaining share in percent: after three quarters of
        // HUABAN_SPEED_UP_SECOND it reads 25. At 0 or below it hides and ticks stop calling this.
        // It advances only through OnTimerTick, so it pauses with the run timer.
        float secondLeft = Runner.HUABAN_SPEED_UP_SECOND - _huaBanTimer;
        _gameUIFrame.barItemTimer.value = secondLeft / Runner.HUABAN_SPEED_UP_SECOND * 100;

        if (_gameUIFrame.barItemTimer.value <= 0)
        {
            _gameUIFrame.barItemTimer.visible = false;
            _isOnHuaBan = false;
        }
    }

    private void OnPauseClick()
    {
        Debug.Log("====>GameUIWindow.OnPauseClick");
        // Same steps as PressEscape: notify, open the pause menu, stop the timer and freeze scaled
        // time.
        Message.Send(MsgType.GAME_PAUSE);
        WindowManager.Open(WindowId.PAUSE_MENU);
        _isTimerStop = true;
        Time.timeScale = 0;
    }

    private void OnGameContinue(object param)
    {
        Debug.Log("====>GameUIWindow.OnGameContinue");
        _gameUIFrame.countdown.visible = true;
        CountDownBuffer();
    }

    // 从暂停到恢复游戏的缓冲时间
    private void CountDownBuffer()
    {
        _gameUIFrame.countdown.fillAmount = 1;
        // SetUpdate(true) runs this tween on unscaled time; without it the fill would not move
        // while timeScale is 0 and play would never resume. The fill drops linearly from 1 to 0
        // over _continueBuffer seconds (3).
        DOTween.To(
            () => _gameUIFrame.countdown.fillAmount,
            x => _gameUIFrame.countdown.fillAmount = x,
            0,
            _continueBuffer
            ).OnComplete(OnBufferOver).SetEase(Ease.Linear).SetUpdate(true);
    }

    private void OnBufferOver()
    {
        _gameUIFrame.countdown.visible = false;
        // The timer and scaled time resume only after the buffer ends, not when GAME_CONTINUE
        // arrives.
        _isTimerStop = false;
        Time.timeScale = 1;
    }

    private void PressEscape(object obj) 
    {
        Message.Send(MsgType.GAME_PAUSE);
        WindowManager.Open(WindowId.PAUSE_MENU);
        _isTimerStop = true;
        Time.timeScale = 0;
        Debug.Log("====>GameUIWindow.PressEscape");
    }

    private void OnShowGuideText(object obj)
    {
        GuideStruct guide = obj as GuideStruct;
        // guideId is 1-based: guide 1 selects controller page 0.
        _gameUIFrame.comGuide.cGuide.SetSelectedIndex(guide.guideId - 1);
        _gameUIFrame.comGuide.visible = true;
    }

    private void OnHideGuideText(object obj)
    {
        HideGuideCom();
    }

    private void HideGuideCom()
    {
        _gameUIFrame.comGuide.visible = false;
    }

    private void OnShowReliveAsk(object obj)
    {
        _gameUIFrame.cState.SetSelectedIndex((int)StateControl.RELIVE_ASK);
        // The prompt gets the full 5 s and the current run progress for its display.
        _gameUIFrame.comAsk.InitDisplay(RELIVE_COUNTDOWN_SECOND, _runPercent);
        StartAskCountdown();
    }

    private void StartAskCountdown()
    {
        // Removing any earlier countdown first keeps a single timer driving _askCountSecond.
        ReleaseAskCountdown();
        _askCountSecond = (int)RELIVE_COUNTDOWN_SECOND;
        _timeIdRelive = TimeManager.Add(1f, OnReliveAskCountDown, true);

        RefreshCountdownDisplay();
    }

    private void ReleaseAskCountdown()
    {
        TimeManager.Remove(_timeIdRelive);
    }

    private void OnReliveAskCountDown()
    {
        // Shows 4, 3, 2, 1 and 0 on successive ticks; reaching 0 resolves the prompt as declined.
        _askCountSecond--;
        RefreshCountdownDisplay();

        // 如果倒计时完成
        if (_askCountSecond <= 0)
        {
            ReliveResultHandle(false);
        }
    }

    private void RefreshCountdownDisplay()
    {
        _gameUIFrame.comAsk.txtCountDown.text = _askCountSecond.ToString();
    }

    private void ReliveResultHandle(bool useRelive)
    {
        // Stopping the countdown first keeps a late tick from resolving the prompt a second time.
        ReleaseAskCountdown();
        _gameUIFrame.cState.SetSelectedIndex((int)StateControl.NORMAL);
        PlayDeadEffect();
        if (!useRelive)
        {
            // Clearing the relive point and start time means the next restart begins at 0. A later
            // death then plays the fade directly instead of waiting for a prompt.
            _settleModel.reliveStruct = null;
            _settleModel.reliveStartTime = 0f;
            GameAnalytics.inst.SendGameReliveEvent(SettleModel.Inst.stageTemplet.worldType, SettleModel.Inst.stageTemplet.stageId, ReliveType.UN_USE_PROPS);

            // With no relives left, an interstitial ad is shown after declining.
            if (CharModel.inst.reliveCount <= 0)
            {
                AdLabor.ShowInterAd("scn_insert_settle", true);
            }
        }

        Message.Send(MsgType.RELIVE_ASK_COMPLETE, 1f);
    }

    private void OnUseReliveResult(object obj)
    {
        Debug.Log("====>GameUIWindow.OnUseReliveResult");
        // The message payload must be a boxed bool; anything else throws on unboxing.
        bool useRelive = (bool)obj;
        ReliveResultHandle(useRelive);
    }

    private void OnWatchVideo(object obj)
    {
        Debug.Log("====>GameUIWindow.OnWatchVideo");
        try
        {
            // If getBlack returns 0, only a toast is shown. Any other value, or any exception from
            // the Java calls, resolves the prompt as used and grants relives.
            AndroidJavaClass jo = new AndroidJavaClass("com.selrobex.KdTool");
            if (jo.CallStatic<int>("getBlack") == 0)
            {
                jo.CallStatic("toast", new object[] { "广告暂未开启" });
            }
            else
            {
                ZjzReliveAndGetlive("zjzRelive");
            }
        }
        catch
        {
            ZjzReliveAndGetlive("zjzRelive");
        }
        
    }

    private void OnReliveUpdate(object obj)
    {
        Debug.Log("====>GameUIWindow.OnReliveUpdate");
        RefreshReliveNum();
    }
    public void ZjzReliveAndGetlive(string re)
    {
        // Only the exact string zjzRelive has any effect. The prompt closes as a relive, and 10
        // relives are added through CharTool, which also plays the reward animation.
        if (re.Equals("zjzRelive"))
        {
            ReliveResultHandle(true);
            CharTool.AddRelive(10);
        }
    }
}
