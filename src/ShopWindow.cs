/*
 * Runs the shop list, whose rows come from _lstGoods; at present that list has only the
 * watch-video entry. Each row is drawn by its goods type, and a click is dispatched by row index.
 * The view is refreshed by resetting numItems when the no-ad, daily-video and purchase-success
 * events arrive. For the video row, OnViewAdClick asks an Android Java class for a value. If it
 * returns 0 a toast is shown and nothing else happens; otherwise, or when any exception is thrown,
 * EvlalioShopViewGetCoins grants random gold, records a daily video and locks the row for 5
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using UI.Lobby;

/// <summary>
/// 商店窗口
/// </summary>
public class ShopWindow : WindowExtend
{
    private List<GOODS_TYPE> _lstGoods;
    private UI.Lobby.UIShopFrame _uiPanel;

    public ShopWindow() 
    {
        fitType = FitScreen.FullScreen;        
    }

    public override void Dispose()
    {
        ReleaseControl();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _uiPanel = contentPane as UI.Lobby.UIShopFrame;
        Debug.Log("====>ShopWindow.OnInit=这里删除了GOODS_TYPE.RUNNER_SPREE==");
        // Only one entry, so the list has one row and index 0 is always VIEW_AD. The REMOVE_AD and
        // RUNNER_SPREE branches run only if those types are added here.
        _lstGoods = new List<GOODS_TYPE>(){GOODS_TYPE.VIEW_AD};
        InitView();
        InitControl();
        UpdateView();
    }

    private void InitView()
    {
        _uiPanel.lstGoods.itemRenderer = OnGoodsRender;
    }

    private void InitControl()
    {
        _uiPanel.btnBack.onClick.Add(OnBackClick);
        _uiPanel.lstGoods.onClickItem.Add(OnGoodsClick);

        Message.AddListener(MsgType.IAP_BUY_SUCCESS,OnIapProductBuySuccess);
        Message.AddListener(MsgType.NO_AD_UPDATE,OnNoAdUpdate);
        // All three listeners are removed in ReleaseControl, which Dispose calls.
        DailyDataModel.inst.AddListener(DailyEvent.DAILY_VIDEO_UPDATE,OnDailyVideoUpdate);
    }

    private void ReleaseControl()
    {
        Message.RemoveListener(MsgType.IAP_BUY_SUCCESS,OnIapProductBuySuccess);
        Message.RemoveListener(MsgType.NO_AD_UPDATE,OnNoAdUpdate);
        DailyDataModel.inst.RemoveListener(DailyEvent.DAILY_VIDEO_UPDATE,OnDailyVideoUpdate);
    }

    private void OnBackClick(EventContext context)
    {
        Close();
    }

    private void OnGoodsClick(EventContext context)
    {
        // The position of the clicked child is used as the index into _lstGoods.
        int index = _uiPanel.lstGoods.GetChildIndex(context.data as GObject);
        GoodsClickHandle(index);
    }

    private void OnIapProductBuySuccess(object obj)
    {
        string produceId = obj as string;
        BuyProduceHandle(produceId);
    }

    private void OnNoAdUpdate(object obj)
    {
        UpdateView();
    }

    private void OnDailyVideoUpdate(object obj)
    {
        UpdateView();
    }

    private void OnGoodsRender(int index,GObject item)
    {
        UIShopGoodsRender goodsRender = item as UIShopGoodsRender;
        GOODS_TYPE goodsType = _lstGoods[index];
        // The ctrlType page is the enum value cast to int, so the enum order must match the
        // controller's pages.
        goodsRender.ctrlType.selectedIndex = (int)goodsType;
        switch(goodsType)
        {
            case GOODS_TYPE.VIEW_AD:
                goodsRender.txtVideoNum.text = string.Format(GameText.SHOP_TIPS_5,DailyDataModel.inst.dailyVideoCount);
                // When the daily count reaches 0 the row is disabled, and a DAILY_VIDEO_UPDATE
                // event redraws it.
                goodsRender.enabled = DailyDataModel.inst.dailyVideoCount > 0;
                goodsRender.ctrlHasBuy.selectedIndex = 0;
                goodsRender.txtPrice.visible = false;
                break;
            case GOODS_TYPE.REMOVE_AD:
                bool isRemoveAd = IAPCenter.inst.isNoAd;
                goodsRender.touchable = !isRemoveAd;
                goodsRender.ctrlHasBuy.selectedIndex = isRemoveAd ? 1 : 0;
                break;
            case GOODS_TYPE.RUNNER_SPREE:
                // The three characters are checked together through the list overload, and the
                // result both locks the row and shows the bought page.
                bool hasBuyRunnerSpee = CharModel.inst.HasAchievePlayer(new List<int>(){(int)PLAYER_ID.MACAW,(int)PLAYER_ID.HULKING,(int)PLAYER_ID.LITTLE_WITCH});
                goodsRender.touchable = !hasBuyRunnerSpee;
                goodsRender.ctrlHasBuy.selectedIndex = hasBuyRunnerSpee ? 1 : 0;
                break;
            default:
                break;
        }
    }

    private void UpdateView()
    {
        // Setting numItems makes the list run OnGoodsRender for every row again, and every refresh
        // handler relies on this.
        _uiPanel.lstGoods.numItems = _lstGoods.Count;
    }

    private void GoodsClickHandle(int index)
    {
        GOODS_TYPE goodsType = _lstGoods[index];
        switch(goodsType)
        {
            case GOODS_TYPE.VIEW_AD:
                OnViewAdClick();
                break;
            case GOODS_TYPE.REMOVE_AD:
                IAPCenter.inst.DoIapPurchase("best.more.colorrun.removead");
                break;
            case GOODS_TYPE.RUNNER_SPREE:
                Debug.Log("====>ShopWindow.GoodsClickHandle");
                // Adds the three characters straight to the model, with no purchase step in this
                // branch.
                CharModel.inst.AddPlayer((int)PLAYER_ID.MACAW);
                CharModel.inst.AddPlayer((int)PLAYER_ID.HULKING);
                CharModel.inst.AddPlayer((int)PLAYER_ID.LITTLE_WITCH);
                break;
            default:
                break;
        }
    }

    private void OnViewAdClick()
    {
        Debug.Log("====>ShopWindow.onViewAdCLick===");
        // Constructing AndroidJavaClass or calling it can throw, for example when not running on
        // Android. The catch branch then grants the reward without the check.
        try
        {
            AndroidJavaClass kdTool = new AndroidJavaClass("com.selrobex.KdTool");
            if(kdTool.CallStatic<int>("getBlack") == 0)
            {
                kdTool.CallStatic("toast","广告暂未开启");
                return;
            }
            EvlalioShopViewGetCoins("shopcoins");
        }
        catch
        {
            EvlalioShopViewGetCoins("shopcoins");
        }
    }

    private void BuyProduceHandle(string produce)
    {
        // Redraws first, so the bought state shows even for product ids the switch ignores.
        UpdateView();
        switch(produce)
        {
            //去广告购买成功
            case "best.more.colorrun.removead":
                GameAnalytics.inst.SendPurchaseEvent(produce,1.99f);    //用ga记录付费情况
                break;
            //玩家套餐购买成功
            case "best.more.colorrun.characterpackage":
                GameAnalytics.inst.SendPurchaseEvent(produce,9.99f);    //用ga记录付费情况
                break;
            default:
                break;
        }
    }

    public void EvlalioShopViewGetCoins(string getcoins)
    {
        Debug.Log("====>ShopWindow.EvlalioShopViewGetCoins==="+getcoins);
        // Only the "shopcoins" key is acted on, and a daily count of 0 returns before any reward.
        if(getcoins.Equals("shopcoins")){
            if(DailyDataModel.inst.dailyVideoCount == 0)
            {
                return;
            }
            // Assumes the video row is child 0. It is locked for 5 seconds to block repeat taps,
            // and the timer with repeat count 1 unlocks it once.
            UIShopGoodsRender render = _uiPanel.lstGoods.GetChildAt(0) as UIShopGoodsRender;
            render.touchable = false;
            Timers.inst.Add(5f,1,(object callParam)=>{
                render.touchable = true;
            });
            // Gold is granted before the watched video is recorded with DailyDataModel.
            CharTool.AddShopRandomGold(ObtainType.OT_VIDEO_REWARD);
            DailyDataModel.inst.WatchedDailyVideo();
        }
        
    }
}
