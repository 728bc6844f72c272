/*
 * Modal, centred shop window that grants gold for watching a video. OnInit casts the content pane
 * to the frame and wires its two buttons. A successful video callback disables the watch button
 * for 5 seconds with a one-shot timer. It then grants random shop gold and records the daily
 * video.
 */
using FairyGUI;
using UnityEngine;
using UI.Lobby;

public class IosShopADWindow : WindowExtend {
    private UIIosShopADFrame _frmIosShopAD = null;

    public IosShopADWindow() {
        this.modal = true;
        fitType = FitScreen.Center;
    }

    protected override void OnInit() {
        base.OnInit();
        InitView();
    }

    public override void Dispose() {
        DisposeView();

        base.Dispose();
    }

    /// <summary>
    /// 初始化试图
    /// </summary>
    private void InitView() {
        _frmIosShopAD = this.contentPane as UIIosShopADFrame;
        // The video counter label stays hidden in this window.
        _frmIosShopAD.btnViewAd.txtVideoNum.visible = false;

        _frmIosShopAD.btnViewAd.onClick.Add(OnViewAdClick);
        _frmIosShopAD.btnClose.onClick.Add(OnCloseClick);
    }

    /// <summary>
    /// 销毁试图
    /// </summary>
    private void DisposeView() {
        _frmIosShopAD = null;
    }
   

    public void OnViewAdClick() {
        AdLabor.ShowVideoAd(AdSceneName.SCN_VIDEO_COMMON,
            delegate(bool param) { 
                if(param) {
                    // Blocking touches stops another video request until the timer fires once
                    // after 5 seconds and restores it.
                    _frmIosShopAD.btnViewAd.touchable = false;
                    Timers.inst.Add(5, 1, delegate(object callParam)
                    {
                        _frmIosShopAD.btnViewAd.touchable = true;
                    });
                    CharTool.AddShopRandomGold(ObtainType.OT_VIDEO_REWARD);
                    DailyDataModel.inst.WatchedDailyVideo();
                }
            }
        );
    }
    
    public void OnCloseClick() {
        Close();
    }
}
