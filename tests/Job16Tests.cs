// Job 16: the gold shop from the gold counter: a video for gold, with the day's count.
using UI.Common;
using UI.Lobby;
using Xunit;

public class Job16Tests
{
    [Fact]
    public void Job16_GoldCounterOpensTheGoldShop_VideoForGold()
    {
        UiPlay.NewDay();
        UISelectLevel lobby = Play.Lobby();
        UiPlay.Click("comGoldVal/btnAddGold");
        UIShopGoldFrame shop = UiPlay.Pane<UIShopGoldFrame>(WindowId.SHOP_GOLD);
        Assert.Equal(string.Format(GameText.SHOP_TIPS_5, 5), shop.btnViewAd.txtVideoNum.text);

        int gold = CharModel.inst.gold;
        UiPlay.Click("btnViewAd");
        Assert.InRange(CharModel.inst.gold - gold, 80, 120);
        Assert.Equal(string.Format(GameText.SHOP_TIPS_5, 4), shop.btnViewAd.txtVideoNum.text);
        Assert.Equal(4, DailyDataModel.inst.dailyVideoCount);

        UiPlay.Click("btnClose");
        Assert.Null(UiPlay.Pane<UIShopGoldFrame>(WindowId.SHOP_GOLD));
        Assert.Equal(CharModel.inst.gold.ToString(), ((UIGoldValCom)lobby.comGoldVal).txtGold.text);
    }
}
