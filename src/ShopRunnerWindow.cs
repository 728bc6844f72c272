/*
 * Shows a horizontally scrolling carousel of five runner characters and opens it on the player's
 * current character. OnInit fills the list, scrolls to that character and selects it, then sizes
 * every item and marks the centred one. The arrow buttons hide themselves and block touch while an
 * animated scroll runs. OnScrollEnd turns touch back on, takes the first child in view as the new
 * selection and shows the arrows again. While scrolling, every item is shrunk by its distance and
 * set to HIDE, and only the settled item gets full size and a real state. Listeners for purchase
 * success and player change are added in InitControl and removed in Dispose.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using UI.Lobby;

/// <summary>
/// 奔跑者商店窗口
/// 每次打开需要锁定到当前选择的玩家位置上
/// </summary>
public class ShopRunnerWindow : WindowExtend
{
    /// <summary>
    /// Page indices of each item's frmAvatar.ctrlState controller. The values are cast to int and
    /// written directly, so their order must match the controller's pages.
    /// </summary>
    enum RENDER_STATE
    {
        UNACHIEVED  = 0,    //未获得
        UNSELECTED  = 1,    //未选中
        SELECTED    = 2,    //已选中
        HIDE        = 3,    //不显示
    }

    /// <summary>
    /// Position in this list is the carousel index, and the renderer derives the player id as the
    /// enum value plus 1.
    /// </summary>
    private List<GOODS_RUNNER_TYPE> _lstGoods;
    private UI.Lobby.UIShopRunnerFrame _uiPanel;

    public ShopRunnerWindow() 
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
        _uiPanel = contentPane as UI.Lobby.UIShopRunnerFrame;
        // Five entries, so numItems becomes 5 and the valid indices are 0 to 4.
        _lstGoods = new List<GOODS_RUNNER_TYPE>(){GOODS_RUNNER_TYPE.CHARACTER_1,GOODS_RUNNER_TYPE.CHARACTER_2,GOODS_RUNNER_TYPE.CHARACTER_3,GOODS_RUNNER_TYPE.CHARACTER_4,GOODS_RUNNER_TYPE.CHARACTER_5};
        InitView();
        InitControl();

        // Player ids start at 1, so player 3 maps to index 2. The value is not clamped, so a
        // playerId outside 1 to 5 gives an index outside the list.
        int scrollIndex = CharModel.inst.playerId - 1;
        _uiPanel.lstRunner.numItems = _lstGoods.Count;
        _uiPanel.lstRunner.ScrollToView(scrollIndex);
        _uiPanel.lstRunner.selectedIndex = scrollIndex;
        UpdateTurnBtnVisible();
        // Must run before OnScrollToHandle, because it shrinks and HIDEs every item and the handle
        // then restores the selected one.
        UpdateRenderSize();
        OnScrollToHandle(scrollIndex);
    }

    private void InitView()
    {
        _uiPanel.lstRunner.itemRenderer = OnRunnerRender;
    }

    private void InitControl()
    {
        _uiPanel.btnBack.onClick.Add(OnBackClick);
        _uiPanel.btnLeft.onClick.Add(OnLeftClick);
        _uiPanel.btnRight.onClick.Add(OnRightClick);
        _uiPanel.lstRunner.scrollPane.onScroll.Add(OnScroll);
        _uiPanel.lstRunner.scrollPane.onScrollEnd.Add(OnScrollEnd);

        Message.AddListener(MsgType.IAP_BUY_SUCCESS,OnIapProductBuySuccess);
        CharModel.inst.AddListener(CharEvent.PLAYER_CHANGED,OnPlayerChanged);
    }

    private void ReleaseControl()
    {
        Message.RemoveListener(MsgType.IAP_BUY_SUCCESS,OnIapProductBuySuccess);
        CharModel.inst.RemoveListener(CharEvent.PLAYER_CHANGED,OnPlayerChanged);
    }

    private void OnBackClick(EventContext context)
    {
        Close();
    }

    private void OnLeftClick(EventContext context)
    {
        // Stops at the first item. The arrows stay hidden and touch stays off until OnScrollEnd,
        // so taps cannot stack several scrolls.
        if(_uiPanel.lstRunner.selectedIndex <= 0)
        {
            return;
        }

        _uiPanel.btnLeft.visible = false;
        _uiPanel.btnRight.visible = false;
        _uiPanel.lstRunner.touchable = false;
        // Animated scroll only; selectedIndex is not changed here but in OnScrollEnd, once the
        // scroll settles.
        _uiPanel.lstRunner.ScrollToView(_uiPanel.lstRunner.selectedIndex-1,true);
    }

    private void OnRightClick(EventContext context)
    {
        // Stops at the last item, index 4 with the five-entry list.
        if(_uiPanel.lstRunner.selectedIndex >= _lstGoods.Count-1)
        {
            return;
        }

        _uiPanel.btnLeft.visible = false;
        _uiPanel.btnRight.visible = false;
        _uiPanel.lstRunner.touchable = false;
        _uiPanel.lstRunner.ScrollToView(_uiPanel.lstRunner.selectedIndex+1,true);
    }

    private void OnScroll(EventContext context)
    {
        // Runs on every scroll movement, so the item sizes follow the position continuously.
        UpdateRenderSize();
    }

    private void OnScrollEnd(EventContext context)
    {
        _uiPanel.lstRunner.touchable = true;
        // The first child in view is taken as the settled item and becomes the selection.
        int scrollIndex = _uiPanel.lstRunner.GetFirstChildInView();
        OnScrollToHandle(scrollIndex);
        UpdateTurnBtnVisible();
    }

    private void OnIapProductBuySuccess(object obj)
    {
        string produceId = obj as string;
        BuyProduceHandle(produceId);
    }

    private void OnPlayerChanged(object obj)
    {
        // Re-evaluates the current item so that the SELECTED state moves to the newly chosen
        // player.
        OnScrollToHandle(_uiPanel.lstRunner.selectedIndex);
    }

    private void OnRunnerRender(int index,GObject item)
    {
        UIShopRunnerRender runnerRender = item as UIShopRunnerRender;
        // Relies on enum value plus 1 being the player id, which is the same mapping
        // OnScrollToHandle gets from index plus 1.
        int playerId = (int)_lstGoods[index]+1;
        runnerRender.SetPlayer(playerId);
    }

    private void UpdateTurnBtnVisible()
    {
        //左翻
        _uiPanel.btnLeft.visible = _uiPanel.lstRunner.selectedIndex > 0;
        //右翻
        _uiPanel.btnRight.visible = _uiPanel.lstRunner.selectedIndex < (_lstGoods.Count-1);
    }

    /// <summary>
    /// 滚动到当前选项
    /// </summary>
    private void OnScrollToHandle(int scrollIndex)
    {
        // Selects the item, then undoes the shrinking done by UpdateRenderSize with full scale and
        // initial size. It then picks the state: SELECTED for the current player, UNSELECTED if
        // the player owns that character, otherwise UNACHIEVED.
        _uiPanel.lstRunner.selectedIndex = scrollIndex;
        UIShopRunnerRender runnerRender = _uiPanel.lstRunner.GetChildAt(scrollIndex) as UIShopRunnerRender;
        // Uses the index rather than the _lstGoods value, so it agrees with the renderer only
        // while the list order follows the enum order.
        int playerId = scrollIndex+1;          //下标从0开始前端需要加1
        runnerRender.SetPlayerScale(1f);
        runnerRender.frmAvatar.SetSize(runnerRender.initWidth,runnerRender.initHeight);
        if(CharModel.inst.playerId == playerId)
        {
            runnerRender.frmAvatar.ctrlState.selectedIndex = (int)RENDER_STATE.SELECTED;
        }
        else
        {
            runnerRender.frmAvatar.ctrlState.selectedIndex = CharModel.inst.HasAchievePlayer(playerId) ? (int)RENDER_STATE.UNSELECTED : (int)RENDER_STATE.UNACHIEVED;
        }
        
        runnerRender.PlayAni();
    }

    /// <summary>
    ///  更新渲染的大小
    /// </summary>
    private void UpdateRenderSize()
    {
        //计算渲染对象放大缩小比例
        //主要根据与中心的偏移程度做放大缩小比例
        //此处直接采用距离由近至远
        Vector2 center = _uiPanel.lstRunner.LocalToGlobal(new Vector2(0,0));
        // The reference point is the list's local origin in global coordinates. Each item's
        // horizontal distance from it is divided by 1000 and capped at 1, and since Lerp(0,1,d)
        // equals d, the scale is 1 minus that. For example, an item 250 px away gets scale 0.75,
        // and one 1000 px or more away gets scale 0.
        for(int i = 0;i < _uiPanel.lstRunner.numItems;i++)
        {
            UIShopRunnerRender runnerRender = _uiPanel.lstRunner.GetChildAt(i) as UIShopRunnerRender;
            Vector2 renderGlobalPoint = runnerRender.LocalToGlobal(new Vector2(0,0));
            float distance = Mathf.Abs(renderGlobalPoint.x - center.x) / 1000f;
            distance = distance < 1f ? distance : 1f;
            float scale = 1f - Mathf.Lerp(0,1,distance);
            runnerRender.SetPlayerScale(scale);
            runnerRender.frmAvatar.SetSize(runnerRender.initWidth*scale,runnerRender.initHeight*scale);
            // Every item is HIDE while moving, and only OnScrollToHandle gives the settled item a
            // visible state.
            runnerRender.frmAvatar.ctrlState.selectedIndex = (int)RENDER_STATE.HIDE;
        }
    }

    private void BuyProduceHandle(string produce)
    {
        // Handles only the two character products below. Each sends a purchase analytics event
        // with a fixed amount and switches the player to that character. Any other product id,
        // such as the ones the shop window handles, is ignored.
        switch(produce)
        {
            //购买玩家玩偶
            case "best.more.colorrun.charactermacaw":
                GameAnalytics.inst.SendPurchaseEvent(produce,1.99f);    //用ga记录付费情况
                CharModel.inst.ChangePlayer((int)PLAYER_ID.MACAW);
                break;
            //购买玩家玩偶
            case "best.more.colorrun.characterlittlewitch":
                GameAnalytics.inst.SendPurchaseEvent(produce,6.99f);    //用ga记录付费情况
                CharModel.inst.ChangePlayer((int)PLAYER_ID.LITTLE_WITCH);
                break;
            default:
                break;
        }
    }
}
