/*
 * Modal shop listing relive packs. At init the getBlack result decides the list: RELIVE_5 alone
 * when it returns 0, and RELIVE_5 plus RELIVE_20 for any other value or on an exception. Each row
 * shows its pack through a controller page, and a click maps the row index back into _lstGoods.
 * Gold packs ask for confirmation and check gold before spending, RELIVE_20 goes through the same
 * ad gate, and purchase-success messages add relives by id.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using UI.Lobby;

public class ShopReliveWindow : WindowExtend
{
    /// <summary>
    /// The order here is the row order; rendering and click handling both index into this list.
    /// </summary>
    List<GOODS_RELIVE_TYPE> _lstGoods;
    private UIShopReliveFrame _uiPanel;

    public ShopReliveWindow()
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
        _uiPanel = contentPane as UIShopReliveFrame;
        Debug.Log("====>ShopReliveWindow.OnInit==这里删了GOODS_RELIVE_TYPE.RELIVE_50==");
        try
        {
            if (new AndroidJavaClass("com.kdivs.KdTool").CallStatic<int>("getBlack") == 0)
            {
                _lstGoods = new List<GOODS_RELIVE_TYPE>()
        {
            GOODS_RELIVE_TYPE.RELIVE_5
        };
            }
            else
            {
                _lstGoods = new List<GOODS_RELIVE_TYPE>()
        {
            GOODS_RELIVE_TYPE.RELIVE_5,
          GOODS_RELIVE_TYPE.RELIVE_20
        };
            }
          ;
        }
        catch (Exception e)
        {
            _lstGoods = new List<GOODS_RELIVE_TYPE>()
        {
            GOODS_RELIVE_TYPE.RELIVE_5,
          GOODS_RELIVE_TYPE.RELIVE_20
        };
        }
        // InitView must run after the list is built, because it reads the list's Count.
        InitView();
        InitControl();
    }

    private void InitView()
    {
        _uiPanel.lstGoods.itemRenderer = OnGoodsRender;
        // Setting numItems after the renderer has been assigned renders each row through
        // OnGoodsRender.
        _uiPanel.lstGoods.numItems = _lstGoods.Count;
    }

    private void InitControl()
    {
        _uiPanel.btnClose.onClick.Add(OnCloseClick);
        _uiPanel.lstGoods.onClickItem.Add(OnGoodsClick);
        Message.AddListener(MsgType.IAP_BUY_SUCCESS, OnIapBuySuccess);
    }

    private void ReleaseControl()
    {
        Message.RemoveListener(MsgType.IAP_BUY_SUCCESS, OnIapBuySuccess);
    }

    private void OnCloseClick(EventContext context)
    {
        Close();
    }

    private void OnGoodsClick(EventContext context)
    {
        // The clicked child's index within the list is used directly as the index into _lstGoods.
        int index = _uiPanel.lstGoods.GetChildIndex(context.data as GObject);
        OnGoodsClickHandle(index);
    }

    private void OnIapBuySuccess(object obj)
    {
        string produce = obj as string;
        BuyProduceHandle(produce);
    }

    private void OnGoodsRender(int index, GObject item)
    {
        UIShopReliveRender uiItem = item as UIShopReliveRender;
        GOODS_RELIVE_TYPE type = _lstGoods[index];
        // The enum value picks the row's controller page, so the enum order must match those
        // pages.
        uiItem.ctrlType.selectedIndex = (int)type;
    }

    private void OnGoodsClickHandle(int index)
    {
        GOODS_RELIVE_TYPE goodsType = _lstGoods[index];
        switch (goodsType)
        {
            case GOODS_RELIVE_TYPE.RELIVE_5:
                Debug.Log("====>addRelive5===");
                // Gold is checked when the player confirms, not when the dialog opens. With 499
                // gold a not-enough message appears; with 500 or more, 500 gold is spent and 5
                // relives are added.
                Game.ShowAskWindow(string.Format(GameText.SHOP_TIPS_3, 500, 5), () =>
                {
                    if (CharModel.inst.gold < 500)
                    {
                        Game.ShowConfirmWindow(GameText.SHOP_TIPS_4);
                        return;
                    }
                    CharTool.UseGold(500);
                    CharTool.AddRelive(5);
                });
                break;
            case GOODS_RELIVE_TYPE.RELIVE_20:
                Debug.Log("====>addRelive20===");
                try
                {
                    // A getBlack result of 0 shows a toast and grants nothing; any other value or
                    // any exception grants 20 relives.
                    if (new AndroidJavaClass("com.kdivs.KdTool").CallStatic<int>("getBlack") == 0)
                    {
                        new AndroidJavaClass("com.kdivs.KdTool").CallStatic("toast", new object[] { "广告暂未开启" });
                    }
                    else
                    {
                        EvlalioShopReliveGetRevive20("zjzaddrelive");
                    }
                  ;
                }
                catch (Exception e)
                {
                    EvlalioShopReliveGetRevive20("zjzaddrelive");
                }
                break;
            case GOODS_RELIVE_TYPE.RELIVE_50:
                Debug.Log("====>addRelive50===");
                CharTool.AddRelive(50);
                break;
            case GOODS_RELIVE_TYPE.IOS_RELIVE_20:
                // Same confirm-then-check pattern, with 1800 gold for 20 relives.
                Game.ShowAskWindow(string.Format(GameText.SHOP_TIPS_3, 1800, 20), () =>
                {
                    if (CharModel.inst.gold < 1800)
                    {
                        Game.ShowConfirmWindow(GameText.SHOP_TIPS_4);
                        return;
                    }
                    CharTool.UseGold(1800);
                    CharTool.AddRelive(20);
                });
                break;
            case GOODS_RELIVE_TYPE.IOS_RELIVE_50:
                // Same confirm-then-check pattern, with 4000 gold for 50 relives.
                Game.ShowAskWindow(string.Format(GameText.SHOP_TIPS_3, 4000, 50), () =>
                {
                    if (CharModel.inst.gold < 4000)
                    {
                        Game.ShowConfirmWindow(GameText.SHOP_TIPS_4);
                        return;
                    }
                    CharTool.UseGold(4000);
                    CharTool.AddRelive(50);
                });
                break;
            default:
                //none
                break;
        }
    }

    /// <summary>
    /// Only the two heart ids add relives, 20 and 50 respectively; any other id is ignored.
    /// </summary>
    private void BuyProduceHandle(string produce)
    {
        if (produce == "best.more.colorrun.heartx20")
        {
            CharTool.AddRelive(20);
            GameAnalytics.inst.SendPurchaseEvent(produce, 1.99f, 0L);
        }
        else if (produce == "best.more.colorrun.heartx50")
        {
            CharTool.AddRelive(50);
            GameAnalytics.inst.SendPurchaseEvent(produce, 2.99f, 0L);
        }
    }

    //=============================================================
    public void EvlalioShopReliveGetRevive20(string re)
    {
        // Only the exact key zjzaddrelive adds the 20 relives.
        if (re.Equals("zjzaddrelive"))
        {
            CharTool.AddRelive(20);
        }
    }
}
