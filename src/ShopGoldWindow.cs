/*
 * Modal gold shop. Only the view-ad button stays visible, moved above where the hidden 1000-gold
 * button sits, and watching an ad grants random gold while using up one daily video. Message and
 * daily-data listeners are added in InitControl and removed in Dispose through ReleaseControl, and
 * those events refresh UpdateView. A purchase-success message is routed to BuyProduceHandle, which
 * maps the purchase id to gold and an analytics event.
 */
using FairyGUI;
using UI.Lobby;
using UnityEngine;

public class ShopGoldWindow : WindowExtend
{
    private UIShopGoldFrame _uiPanel;

    public ShopGoldWindow()
    {
        modal = true;
    }

    public override void Dispose()
    {
        ReleaseControl();
        _uiPanel = null;
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _uiPanel = contentPane as UIShopGoldFrame;
        InitControl();
        UpdateView();
    }

    private void InitControl()
    {
        _uiPanel.btnClose.onClick.Add(OnCloseClick);
        _uiPanel.btnViewAd.onClick.Add(OnViewAdClick);
        _uiPanel.btnRemoveAd.onClick.Add(OnRemoveAdClick);
        _uiPanel.btnRemoveAd.visible = false;
        _uiPanel.btnGold1000.onClick.Add(OnGold1000Click);
        _uiPanel.btnGold5000.onClick.Add(OnGold5000Click);
        _uiPanel.btnGold10000.onClick.Add(OnGold10000Click);
        _uiPanel.btnGold5000.visible = false;
        _uiPanel.btnGold10000.visible = false;
        _uiPanel.btnGold1000.visible = false;
        // Places the view-ad button 140 units above the 1000-gold button's position, keeping the
        // same x and z.
        _uiPanel.btnViewAd.position = new Vector3(_uiPanel.btnGold1000.position.x, _uiPanel.btnGold1000.position.y - 140, _uiPanel.btnGold1000.position.z);
        // Every listener added here has a matching removal in ReleaseControl; adding one without
        // removing it would leave it attached after Dispose.
        Message.AddListener(MsgType.IAP_BUY_SUCCESS, OnIapBuySuccess);
        Message.AddListener(MsgType.NO_AD_UPDATE, OnNoAdUpdate);
        DailyDataModel.inst.AddListener(DailyEvent.DAILY_VIDEO_UPDATE, OnDailyVideoUpdate);
    }

    private void ReleaseControl()
    {
        Message.RemoveListener(MsgType.IAP_BUY_SUCCESS, OnIapBuySuccess);
        Message.RemoveListener(MsgType.NO_AD_UPDATE, OnNoAdUpdate);
        DailyDataModel.inst.RemoveListener(DailyEvent.DAILY_VIDEO_UPDATE, OnDailyVideoUpdate);
    }

    private void OnCloseClick(EventContext context)
    {
        Close();
    }

    private void OnViewAdClick(EventContext context)
    {
        ViewAd();
    }

    private void OnRemoveAdClick(EventContext context)
    {
        IAPCenter.inst.DoIapPurchase("best.more.colorrun.removead");
        CharTool.AddGold(1000);//test
    }

    private void OnGold1000Click(EventContext context)
    {
        CharTool.AddGold(1000);
    }

    private void OnGold5000Click(EventContext context)
    {
        CharTool.AddGold(5000);
    }

    private void OnGold10000Click(EventContext context)
    {
        CharTool.AddGold(10000);
    }

    private void OnIapBuySuccess(object obj)
    {
        string produce = obj as string;
        BuyProduceHandle(produce);
    }

    private void OnNoAdUpdate(object obj)
    {
        UpdateView();
    }

    private void OnDailyVideoUpdate(object obj)
    {
        UpdateView();
    }

    private void UpdateView()
    {
        bool isNoAd = IAPCenter.inst.isNoAd;
        _uiPanel.btnRemoveAd.touchable = false;
        // Controller page 1 marks the no-ad purchase as bought and page 0 as not bought; the
        // button itself never takes touches.
        _uiPanel.btnRemoveAd.ctrlHasBuy.selectedIndex = isNoAd ? 1 : 0;
        _uiPanel.btnViewAd.txtVideoNum.text = string.Format(GameText.SHOP_TIPS_5, DailyDataModel.inst.dailyVideoCount);
        // The button stays enabled only while daily videos remain, so a count of 0 disables it.
        _uiPanel.btnViewAd.enabled = DailyDataModel.inst.dailyVideoCount > 0;
    }

    private void ViewAd()
    {
        //view ad, add coins
        Debug.Log("====>ShopGoldWindow.ViewAd");
        // Same gate as the settle screen: a getBlack result of 0 shows a toast, while any other
        // value or any exception goes on to the reward.
        try
        {
            if (new AndroidJavaClass("com.kdivs.KdTool").CallStatic<int>("getBlack") == 0)
            {
                new AndroidJavaClass("com.kdivs.KdTool").CallStatic("toast", new object[] { "广告暂未开启" });
            }
            else
            {
                EvlalioShopGoldWindow("zjzshopgold");
            }
          ;
        }
        catch
        {
            EvlalioShopGoldWindow("zjzshopgold");
        }
    }

    /// <summary>
    /// Ids that match no branch, including a null from the failed string cast, are ignored.
    /// </summary>
    private void BuyProduceHandle(string produce)
    {
        if (produce == "best.more.colorrun.gold10000removead")
        {
            CharTool.AddGold(10000);
            GameAnalytics.inst.SendPurchaseEvent(produce, 7.99f, 10000L);
        }
        else if (produce == "best.more.colorrun.gold5000removead")
        {
            CharTool.AddGold(5000);
            GameAnalytics.inst.SendPurchaseEvent(produce, 4.99f, 5000L);
        }
        else if (produce == "best.more.colorrun.gold1000")
        {
            CharTool.AddGold(1000);
            GameAnalytics.inst.SendPurchaseEvent(produce, 0.99f, 2000L); // 送2000金币
        }
        else if (produce == "best.more.colorrun.removead")
        {
            GameAnalytics.inst.SendPurchaseEvent(produce, 1.99f, 0L);
        }
    }

    //==============================================================
    public void EvlalioShopGoldWindow(string shopgold)
    {
        if (shopgold.Equals("zjzshopgold"))
        {
            // With no daily videos left, nothing is granted and no count is used.
            if (DailyDataModel.inst.dailyVideoCount == 0)
            {
                return;
            }
            Debug.Log("====>ViewAd===");
            // Blocks taps on the button for five seconds through a one-shot timer, so repeated
            // taps cannot grant twice.
            _uiPanel.btnViewAd.touchable = false;
            Timers.inst.Add(5.0f, 1, (object callParam) =>
            {
                _uiPanel.btnViewAd.touchable = true;
            });
            // Grants the random shop gold and then uses up one daily video, which fires the update
            // event that refreshes the count label.
            CharTool.AddShopRandomGold(ObtainType.OT_VIDEO_REWARD);
            DailyDataModel.inst.WatchedDailyVideo();
        }
    }
}
