/*
 * Relive prompt component built from a FairyGUI package. ConstructFromXML binds the controller and
 * children, then ConstructFromResource sets the video button label and click handlers.
 * InitDisplay, called by the game window, picks the normal page or the out-of-relives page and
 * starts a circular countdown fill. Close, relive and video completion each end by sending
 * NOTIFY_USE_RELIVE_RESULT, with one relive consumed first when the answer is yes.
 */
using DG;
using DG.Tweening;
using DG.Tweening.Core;
using FairyGUI;
using FairyGUI.Utils;
using UI.Chameleon;

namespace UI.Chameleon
{
    public class UIReliveAskCom : GComponent
    {
        /// <summary>
        /// Relives granted per rewarded video, also shown on the watch button as +10.
        /// </summary>
        private const int VIDEO_GET_LIVE = 10;
        
        private enum StateControl
        {
            NORMAL,
            RELIVE_USE_OUT,
        }

        private TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions> _tweenFill = null;

        public Controller cState;
        public GImage imgCircle;
        public GTextField txtCountDown;
        public GButton btnRelive;
        public GTextField txtRangeTip;
        public GButton btnWatch;
        public GButton btnClose;
        public const string URL = "ui://uav2p48aw7qvd";

        public static UIReliveAskCom CreateInstance()
        {
            return (UIReliveAskCom)UIPackage.CreateObject("Chameleon", "ReliveAskCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            cState = GetController("cState");
            imgCircle = (GImage)GetChild("imgCircle");
            txtCountDown = (GTextField)GetChild("txtCountDown");
            btnRelive = (GButton)GetChild("btnRelive");
            txtRangeTip = (GTextField)GetChild("txtRangeTip");
            btnWatch = (GButton)GetChild("btnWatch");
            btnClose = (GButton)GetChild("btnClose");
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            InitView();
            InitControl();
        }

        public override void Dispose()
        {
            ReleaseTweenFill();
            base.Dispose();
        }

        public void InitDisplay(float maxCountdownSecond, float runPercent)
        {
            if (CharModel.inst.reliveCount <= 0)          // 显示观看视频复活
            {
                cState.SetSelectedIndex((int)StateControl.RELIVE_USE_OUT);
                // The tip shows the remaining distance as a whole percent, truncated: a runPercent
                // of 0.755 gives about 24.5, which is shown as 24.
                float p = 1 - runPercent;
                int percent = (int)(p * 100);
                txtRangeTip.text = string.Format(GameText.RELIVE_ASK, percent);
            }
            else
            {
                cState.SetSelectedIndex((int)StateControl.NORMAL);
            }
            PlayCountdownCircle(maxCountdownSecond);
        }

        private void PlayCountdownCircle(float maxCountdownSecond)
        {
            // Killing the previous tween first stops two tweens from writing fillAmount when the
            // prompt reopens.
            ReleaseTweenFill();
            imgCircle.fillAmount = 1;

            // A linear drain from 1 to 0 over the prompt's seconds, on scaled time.
            _tweenFill = DOTween.To(
                () => imgCircle.fillAmount,
                x => imgCircle.fillAmount = x,
                0,
                maxCountdownSecond
                ).SetEase(Ease.Linear);
        }

        private void ReleaseTweenFill()
        {
            if (_tweenFill != null)
            {
                _tweenFill.Kill();
                _tweenFill = null;
            }
        }

        private void InitView() 
        {
            btnWatch.text = string.Format("+{0}", VIDEO_GET_LIVE);
        }

        private void InitControl()
        {
            btnClose.onClick.Add(OnCloseClick);
            btnRelive.onClick.Add(OnReliveClick);
            btnWatch.onClick.Add(OnWatchClick);
        }

        private void ReleaeControl()
        {
            ReleaseTweenFill();
        }

        private void OnCloseClick(EventContext context)
        {
            UseReliveHandle(false);
        }

        private void OnReliveClick(EventContext context)
        {
            UseReliveHandle(true);
        }

        private void UseReliveHandle(bool useRelive)
        {
            if (useRelive)
            {
                // The relive is consumed before the notification is sent, so the game window's
                // count refresh happens before the result is handled.
                CharModel.inst.UseRelive();
            }
            Message.Send(MsgType.NOTIFY_USE_RELIVE_RESULT, useRelive);
        }

        /**
         * 观看视频获取复活次数
         */
        private void OnWatchClick(EventContext context)
        {
            // The watch message is sent before the ad is shown; the reward result arrives later in
            // OnVideoCmp.
            Message.Send(MsgType.WATCH_VIEDO_TO_GET_RELIVE);
            AdLabor.ShowVideoAd(AdSceneName.SCN_VIDEO_COMMON, OnVideoCmp);
        }

        private void OnVideoCmp(bool rwd)
        {
            CharModel inst = CharModel.inst;
            if (rwd)
            {
                inst.AddReliveCount(VIDEO_GET_LIVE);
            }
            // After a rewarded video, 10 relives are added and one is then consumed, so 0 becomes
            // 9. With no reward and no relives left, the prompt resolves as declined.
            UseReliveHandle(inst.reliveCount > 0);
        }

    }
}
