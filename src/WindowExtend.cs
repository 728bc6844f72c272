/*
 * Base FairyGUI window that finds its WindowManager registration by runtime type, uses that
 * package as its UI source, and builds its content pane from the skin type's static
 * CreateInstance. It can add a dimming modal layer and play scale or slide transitions with alpha
 * fades. A close goes through WindowManager.Close by uuid, which calls Hide. OnHide then raises
 * onClosed so WindowManager can update its tables, and it removes and disposes the window unless
 * it was only hidden. onOpened is raised when the show animation starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;


public class WindowExtend : Window
{
    /// <summary>
    /// 打开窗口音效
    /// </summary>
    public static AudioClip openAudio;
    /// <summary>
    /// 关闭窗口音效
    /// </summary>
    public static AudioClip closeAudio;
    /// <summary>
    /// 淡入时长
    /// </summary>
    public static float fadeInDuration = 0.5f;
    /// <summary>
    /// 淡出时长
    /// </summary>
    public static float fadeOutDuration = 0.3f;

    /// <summary>
    /// 是否使用遮罩层
    /// </summary>
    protected bool useModal = false;

    /// <summary>
    /// 遮罩层透明度
    /// </summary>
    protected float modalAlpha = 0.4f;

    /// <summary>
    /// 是否点击遮罩层后关闭
    /// </summary>
    protected bool closeWhenClickModal = false;

    /// <summary>
    /// 适配类型
    /// <para>默认为居中Center</para>
    /// <para>1.Center居中 2.FullScreen全屏适配</para>
    /// </summary>
    protected FitScreen fitType = FitScreen.Center;

    /// <summary>
    /// 打开动画类型
    /// </summary>
    protected FadeInType fadeInType;
	/// <summary>
	/// 打开动画缓动类型
	/// </summary>
	protected EaseType fadeInEase = EaseType.BackOut;
    /// <summary>
    /// 关闭动画类型
    /// </summary>
    protected FadeOutType fadeOutType;
	/// <summary>
	/// 关闭动画缓动类型
	/// </summary>
	protected EaseType fadeOutEase = EaseType.BackIn;
    /// <summary>
    /// 打开/关闭时是否淡入/淡出遮罩层
    /// <para>默认为true//</para>
    /// <para>根据关闭时弹窗和遮罩谁的层级更高，避免遮罩突兀的消失/出现</para>
    /// </summary>
    protected bool fadeModalLayer = true;

    /// <summary>
    /// 打开动画tween
    /// </summary>
    private GTweener _fadeInTweener;
    /// <summary>
    /// 关闭动画tween
    /// </summary>
    private GTweener _fadeOutTweener;

    /// <summary>
    /// 是否直接播放开启/关闭的音效
    /// 如音效在WindowManager脚本里播放：
    /// 递归时会因为WindowManager脚本里size变为0而被Dispose导致Play失败
    /// </summary>
    protected bool playAudio;

    /// <summary>
    /// 关闭弹窗时后续的操作
    /// ==true  --> 只隐藏
    /// ==false --> 会从场景里移除然后Dispose
    /// </summary>
    public bool onlyHideWhenClose = false;

    /// <summary>
    /// 按Esc键关闭弹窗
    /// </summary>
    public bool closeWhenEscape = false;


    /// <summary>
    /// 唯一ID，用于代码里通过弹窗实例对象关闭弹窗
    /// </summary>
    public string uuid { get; private set; }

    /// <summary>
    /// 弹窗信息
    /// </summary>
    public WindowInfo windowInfo { get; private set; }

    /// <summary>
    /// Raised with no data: onOpened from DoShowAnimation and onClosed from OnHide. WindowManager
    /// adds one-shot listeners that clear the whole list when they run.
    /// </summary>
    public EventListener onOpened { get; private set; }
    public EventListener onClosed { get; private set; }

    /// <summary>
    /// 窗口遮罩层
    /// </summary>
    public GGraph modalLayer { get; private set; }


    /// <summary>
    /// Static hooks, one delegate each, shared by all windows: they run when any window starts
    /// showing and when any window hides.
    /// </summary>
    public static System.Action calleeWindowOpen;
    public static System.Action calleeWindowClose;

    public WindowExtend()
    {
        // A dashless hex GUID that is unique per instance; WindowManager stores the window under
        // this key.
        uuid = Guid.NewGuid().ToString("N");
        onOpened = new EventListener(this, "onOpened");
        onClosed = new EventListener(this, "onClosed");

        /**
         * 这里默认关闭点击置顶功能
         * 直接修改base.bringToFontOnClick是无效果的，因为在父类Window里的构造函数里会重新赋值 = true
        */
        bringToFontOnClick = false;

        // The lookup uses the exact runtime type, so the concrete type must be registered before
        // construction. Its package becomes the UI source, which FairyGUI loads before it calls
        // OnInit.
        windowInfo = WindowManager.GetWindowInfo(GetType());
        WindowResource windowResource = new WindowResource();
        windowResource.fileName = windowInfo.packageName;
        AddUISource(windowResource);
    }

    public Enum windowId
    {
        get { return windowInfo.windowId; }
    }

    public override void Dispose()
    {
        onOpened = null;
        onClosed = null;
        base.Dispose();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // Checked every frame. Esc closes the window only when this is enabled and the window is
        // top and on stage, and the close keeps the current onlyHideWhenClose setting.
        if (closeWhenEscape && Input.GetKeyDown(KeyCode.Escape))
        {
            //只有本弹窗在最上层且在舞台上时才可以响应Esc
            if (isTop && onStage)
            {
                Close(onlyHideWhenClose);
            }
        }
    }

    //通过WindowManager.Open调用
    public virtual void ReShow(params object[] values)
    {
        //与OnInit里的代码类似，但保持主界面还是不销毁
        InitModalLayer();
        // Used for a window that was only hidden. OnHide released its modal layer, so the layer is
        // built again before Show, while the content pane made in OnInit is kept.
        Show();
    }

    /// <summary>
    /// 当当前窗口在前端时
    /// </summary>
    public bool isTopWindow
    {
        get
        {
            return GRoot.inst.GetTopWindow() == this;
        }
    }

    //---------------------------------- Window ----------------------------------

    protected override void OnInit()
    {
        base.OnInit();
        // The skin type's static parameterless CreateInstance is called by reflection; the as cast
        // gives null if the result is not a GComponent.
        contentPane = windowInfo.skinType.GetMethod("CreateInstance").Invoke(null, null) as GComponent;

        // The order matters: layout and the modal offset use the window's size once the pane is
        // set, and the frame lookup needs the pane.
        InitLayout();
        InitModalLayer();
        InitWindowBaseFrame();
    }

    /// <summary>
    /// 初始化窗口布局
    /// </summary>
    private void InitLayout()
    {
        switch (fitType)
        {
            case FitScreen.Center:
                Center(true);
                break;
            case FitScreen.FullScreen:
                MakeFullScreen();
                AddRelation(root,FairyGUI.RelationType.Size);
                break;
            default:
                Debug.LogWarning("@WindowExtend unhandle fitType " + fitType);
                break;
        }
    }

    /// <summary>
    /// 初始化遮罩
    /// </summary>
    private void InitModalLayer()
    {
        if(!useModal)
        {
            return;
        }
        // The layer is created once and reused. It is the size of the root, filled with black at
        // modalAlpha, and offset by half the size difference so it covers the screen. Example: a
        // 600x400 window in a 1080x1920 root gives x = (600-1080)/2 = -240 and y = (400-1920)/2 =
        // -760.
        if(null == modalLayer)
        {
            modalLayer = new GGraph();
            //全屏
            modalLayer.DrawRect(GRoot.inst.width, GRoot.inst.height, 0, Color.white, new Color(0, 0, 0, modalAlpha));
            modalLayer.SetXY((width - GRoot.inst.width) / 2, (height - GRoot.inst.height) / 2);

            modalLayer.name = modalLayer.gameObjectName = "ModalLayer";
            modalLayer.SetHome(this);
            // Its size follows the root, and OnModalSizeChanged applies the same offset again, so
            // it still covers the stage after a resize.
            modalLayer.AddRelation(GRoot.inst, RelationType.Size);

            // Index 0 puts the layer under the pane and the frame, so it dims only what lies
            // behind the window.
            AddChildAt(modalLayer, 0);

            modalLayer.onSizeChanged.Add(OnModalSizeChanged);
        }
    }

    /// <summary>
    /// 初始化窗口通用配置
    /// </summary>
    private void InitWindowBaseFrame()
    {
        if(frame != null)
        {
            //初始化关闭按钮
            GObject btnClose = frame.GetChild("btnClose");
            if(btnClose != null)
            {
                btnClose.onClick.Add(OnCloseBtnClick);
            }

            if(fitType == FitScreen.FullScreen)
            {
                GObject imgBangs = frame.GetChild("imgBangs");
                if(imgBangs != null)
                {
                    // The height is 60 when PlatformTool.hasBangs is true and 0 otherwise, so the
                    // child takes no room on other devices.
                    imgBangs.height = PlatformTool.hasBangs ? 60 : 0;
                }
            }
        }
    }

    /// <summary>
    /// 遮罩层大小改变回调
    /// </summary>
    private void OnModalSizeChanged(EventContext context)
    {
        modalLayer.SetXY((width - GRoot.inst.width) / 2, (height - GRoot.inst.height) / 2);
    }

    /// <summary>
    /// 释放遮罩
    /// </summary>
    private void ReleaseModalLayer()
    {
        // Both listeners are removed before Dispose. Setting the field to null lets InitModalLayer
        // build a new layer on the next show.
        if(!useModal)
        {
            return;
        }
        if(null != modalLayer)
        {
            modalLayer.onSizeChanged.Clear();
            modalLayer.onClick.Clear();
            modalLayer.Dispose();
            modalLayer = null;
        }
    }

    protected override void OnShown()
    {
        base.OnShown();
        //通过Show事件监听遮罩点击
        if(modalLayer != null)
        {
            // Added on each show and cleared by ReleaseModalLayer on hide. Clicks on the layer are
            // therefore ignored until OnShown runs, which is after any fade-in.
            modalLayer.onClick.Add(OnModalLayerClick);
        }
    }

    /// <summary>
    /// 遮罩点击事件
    /// </summary>
    protected virtual void OnModalLayerClick(EventContext context)
    {
        //关闭
        if(closeWhenClickModal)
        {
            Close(onlyHideWhenClose);
        }
    }

    protected override void OnHide()
    {
        base.OnHide();

        if (null != closeAudio && playAudio)
        {
            SoundTool.inst.PlaySoundEffect(closeAudio);
        }
        //多开界面时强制要求必须关闭
        if (onlyHideWhenClose && windowInfo.multiOpen)
        {
            // A multi-open window is never kept hidden: the flag is forced off so the code below
            // removes and disposes it.
            Debug.LogError("@WindowExtend multi open window must be dispose when close!");
            onlyHideWhenClose = false;
        }
        // The layer and the tweens are released before onClosed runs, and onClosed runs before
        // disposal, so WindowManager updates its tables while the instance is still alive.
        ReleaseModalLayer();
        ReleaseFadeTweener();
        onClosed.Call();

        if (WindowExtend.calleeWindowClose != null)
        {
            WindowExtend.calleeWindowClose();
        }
        //不只隐藏
        if (!onlyHideWhenClose)
        {
            // The second argument true disposes the window after it is removed from the root.
            root.HideWindowImmediately(this, true);
        }
    }

    //-------------------------- do show / hide -----------------------------
    //见https://www.fairygui.com/docs/editor/howto/dialog-animation
    //-----------------------------------------------------

    public virtual void Close()
    {
        Close(false);
    }

    protected void Close(bool onlyHideWhenClose)
    {
        // Stored first so that OnHide, reached later through WindowManager.Close and Hide, reads
        // the same choice.
        this.onlyHideWhenClose = onlyHideWhenClose;
        WindowManager.Close(this.uuid, this.onlyHideWhenClose);
    }

    private void ReleaseFadeTweener()
    {
        // Cancels a pending OnStandFadeOut timer and kills running tweens without completing them.
        // A close during fade-in therefore cannot call OnShown after the hide.
        Timers.inst.Remove(OnStandFadeOut);
        if(_fadeInTweener != null)
        {
            _fadeInTweener.Kill();
            _fadeInTweener = null;
        }
        if(_fadeOutTweener != null)
        {
            _fadeOutTweener.Kill();
            _fadeOutTweener = null;
        }
    }

    protected override void DoShowAnimation()
    {
        // Raised before any animation, so WindowManager marks the window opened while it is still
        // fading in.
        onOpened.Call();

        if (WindowExtend.calleeWindowOpen != null)
        {
            WindowExtend.calleeWindowOpen();
        }

        if (null != openAudio && playAudio)
        {
            SoundTool.inst.PlaySoundEffect(openAudio);
        }

        //不需要动画，直接调用基类函数
        if(fadeInType == FadeInType.NoFade)
        {
            base.DoShowAnimation();
            return;
        }
        //淡入透明度
        alpha = 0f;
        // The window's own alpha goes from 0 to 1 with a fixed QuartOut ease. Alongside it, the
        // pane's scale or slide tween uses fadeInEase over the same duration.
        TweenFade(1.0f, fadeInDuration).SetEase(EaseType.QuartOut);
        //淡入时禁用点击
        contentPane.touchable = false;
        // Offsets use the root's size, so a slide starts a full screen away. With a root 1920
        // high, UpIn places the pane at y = -1920 and tweens it to 0.
        GComponent p = contentPane.root;
        switch(fadeInType)
        {
            case FadeInType.ScaleIn:
                contentPane.SetPivot(0.5f, 0.5f);
                // The pane scales up from 0 around its centre. Only the tween's completion turns
                // input back on and calls OnShown.
                contentPane.scale = new Vector2(0, 0f);
                _fadeInTweener = contentPane.TweenScale(new Vector2(1.0f, 1.0f), fadeInDuration).OnComplete(()=>
                {
                    FadeInComplete();
                }).SetEase(fadeInEase);
                break;
            case FadeInType.UpIn:
                Vector2 startPosUp = new Vector2(0f, -p.height);
                contentPane.position = startPosUp;
                _fadeInTweener = contentPane.TweenMove(Vector2.zero, fadeInDuration).OnComplete(()=>
                {
                    FadeInComplete();
                }).SetEase(fadeInEase);
                break;
            case FadeInType.DownIn:
                Vector2 startPosDown = new Vector2(0f, p.height);
                contentPane.position = startPosDown;
                _fadeInTweener = contentPane.TweenMove(Vector2.zero, fadeInDuration).OnComplete(()=>
                {
                    FadeInComplete();
                }).SetEase(fadeInEase);
                break;
            case FadeInType.LeftIn:
                Vector2 startPosLeft = new Vector2(-p.width, 0f);
                contentPane.position = startPosLeft;
                _fadeInTweener = contentPane.TweenMove(Vector2.zero, fadeInDuration).OnComplete(()=>
                {
                    FadeInComplete();
                }).SetEase(fadeInEase);
                break;
            case FadeInType.RightIn:
                Vector2 startPosRight = new Vector2(p.width, 0f);
                contentPane.position = startPosRight;
                _fadeInTweener = contentPane.TweenMove(Vector2.zero, fadeInDuration).OnComplete(()=>
                {
                    FadeInComplete();
                }).SetEase(fadeInEase);
                break;
            default:
                Debug.LogWarning("@WindowExtend->DoShowAnimation un handele FadeInType:"+fadeInType.ToString());
                // An unknown type completes at once, so input comes back and OnShown runs while
                // the alpha fade goes on.
                FadeInComplete();
                break;
        }
    }

    private void FadeInComplete()
    {
        contentPane.touchable = true;

        // OnShown runs here, at the end rather than the start, because OnShown is where the modal
        // click handler is added.
        OnShown();
    }

    protected override void DoHideAnimation()
    {
        if(fadeOutType == FadeOutType.NoFade)
        {
            HideImmediately();
            return;
        }
        //淡出透明度
        TweenFade(0.0f,fadeOutDuration).SetEase(EaseType.QuartIn);
        // Input stays off during fade-out so the closing pane can't be clicked again; the window
        // alpha goes from 1 to 0 with QuartIn.
        contentPane.touchable = false;
        GComponent p = contentPane.root;
        switch(fadeOutType)
        {
            case FadeOutType.ScaleOut:
                contentPane.SetPivot(0.5f, 0.5f);
                _fadeOutTweener = contentPane.TweenScale(new Vector2(0f, 0f), fadeOutDuration).OnComplete(()=>
                {
                    FadeOutComplete();
                }).SetEase(fadeOutEase);
                break;
            case FadeOutType.UpOut:
                // Each slide ends one full root height or width off screen, in the same direction
                // as the matching show offset.
                Vector2 destPosUp = new Vector2(0f, -p.height);
                _fadeOutTweener = contentPane.TweenMove(destPosUp, fadeOutDuration).OnComplete(()=>
                {
                    FadeOutComplete();
                }).SetEase(fadeOutEase);
                break;
            case FadeOutType.DownOut:
                Vector2 destPosDown = new Vector2(0f, p.height);
                _fadeOutTweener = contentPane.TweenMove(destPosDown, fadeOutDuration).OnComplete(()=>
                {
                    FadeOutComplete();
                }).SetEase(fadeOutEase);
                break;
            case FadeOutType.LeftOut:
                Vector2 destPosLeft = new Vector2(-p.width, 0f);
                _fadeOutTweener = contentPane.TweenMove(destPosLeft, fadeOutDuration).OnComplete(()=>
                {
                    FadeOutComplete();
                }).SetEase(fadeOutEase);
                break;
            case FadeOutType.RightOut:
                Vector2 destPosRight = new Vector2(p.width, 0f);
                _fadeOutTweener = contentPane.TweenMove(destPosRight, fadeOutDuration).OnComplete(()=>
                {
                    FadeOutComplete();
                }).SetEase(fadeOutEase);
                break;
            default:
                Debug.LogWarning("@WindowExtend->DoHideAnimation un handele fadeOutType:"+fadeOutType.ToString());
                FadeOutComplete();
                break;
        }
    }

    private void FadeOutComplete()
    {
        // touchable is restored because DoHideAnimation turned it off. Without these resets, a
        // window shown again with NoFade would appear transparent, shrunk or off screen.
        contentPane.touchable = true;
        // Back to the shown state, for a hidden window that is shown again.
        alpha = 1f;
        contentPane.scale = Vector2.one;
        contentPane.position = Vector2.zero;

        HideImmediately();
    }

    #region 弹窗尺寸缩放显示动画，将淡入淡出的时间/延时相关数字提前

    /// <summary>
    /// 窗体进场的显示动效-但只用于尺寸缩放淡入
    /// </summary>
    protected void UseStandScaleFadeAnm()
    {
    }

    protected void StandScaleFadeIn()
    {
        if( contentPane == null )
            return;

        // The pane scales from its current size to 1 over 0.33 s while its alpha goes from 0 to 1
        // in 0.17 s, so it is fully opaque about halfway through the scale.
        contentPane.TweenScale(Vector2.one,0.33f)
            .SetEase(EaseType.BackOut);

        contentPane.alpha = 0;
        contentPane.TweenFade(1,0.17f)
            .SetEase(EaseType.Linear);
    }

    protected void StandScaleFadeOut()
    {
        if( contentPane == null )
            return;

        // The pane shrinks over 0.33 s, and OnStandFadeOut runs once after 0.4 s, just after the
        // tween ends. Removing the timer first restarts the wait when this is called again.
        contentPane.TweenScale(Vector2.zero,0.33f)
            .SetEase(EaseType.BackIn);

        Timers.inst.Remove(OnStandFadeOut);
        Timers.inst.Add(0.4f,1,OnStandFadeOut);
    }

    /// <summary>
    /// A hook for subclasses, run once after StandScaleFadeOut; ReleaseFadeTweener cancels it if
    /// the window hides first.
    /// </summary>
    protected virtual void OnStandFadeOut(object param){ }

    #endregion

    //视情况而定，有的需要播放关闭动画/延时关闭
    protected virtual void OnCloseBtnClick(EventContext context)
    {
        // Calls the virtual Close, so a subclass that overrides Close() also changes what the
        // close button does.
        Close();
    }
}
