// Job 17: the lives shop from the lives counter: 5 lives for 500 gold (ask; "not enough gold"
// notice), 20 lives by video.
using UI.Common;
using UI.Lobby;
using Xunit;

public class Job17Tests
{
    [Fact]
    public void Job17_LivesCounterOpensTheLivesShop_BuyWithGoldOrVideo()
    {
        UISelectLevel lobby = Play.Lobby();
        CharModel.inst.UseGold(CharModel.inst.gold);
        CharModel.inst.AddGold(300);
        UiPlay.Click("comLifeVal/btnAddLife");
        UIShopReliveFrame shop = UiPlay.Pane<UIShopReliveFrame>(WindowId.SHOP_RELIVE);
        Assert.Equal(2, shop.lstGoods.numItems);
        Assert.Equal("relive5", ((UIShopReliveRender)shop.lstGoods.GetChildAt(0)).ctrlType.selectedPage);
        Assert.Equal("relive20", ((UIShopReliveRender)shop.lstGoods.GetChildAt(1)).ctrlType.selectedPage);
        int lives = CharModel.inst.reliveCount;

        // 300 gold: asked, then told it is not enough
        UiPlay.Click("lstGoods/0");
        Assert.Equal(string.Format(GameText.SHOP_TIPS_3, 500, 5), UiPlay.Pane<UIAskWindow>(WindowId.ASK).txtContent.text);
        UiPlay.Click("btnConfirm");
        Assert.Equal(GameText.SHOP_TIPS_4, UiPlay.Pane<UIConfirmWindow>(WindowId.CONFIRM).txtContent.text);
        UiPlay.Click("btnClose");
        Assert.Equal(300, CharModel.inst.gold);
        Assert.Equal(lives, CharModel.inst.reliveCount);

        CharModel.inst.AddGold(300);
        UiPlay.Click("lstGoods/0");
        UiPlay.Click("btnConfirm");
        Assert.Equal(100, CharModel.inst.gold);
        Assert.Equal(lives + 5, CharModel.inst.reliveCount);

        UiPlay.Click("lstGoods/1");
        Assert.Equal(lives + 25, CharModel.inst.reliveCount);
        Assert.Equal((lives + 25).ToString(), ((UILifeValCom)lobby.comLifeVal).txtLife.text);

        UiPlay.Click("btnClose");
        Assert.Null(UiPlay.Pane<UIShopReliveFrame>(WindowId.SHOP_RELIVE));
    }
}
