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
        Play.Lobby();
        // Spending all gold and adding 300 leaves exactly 300, so the 500-gold item is 200 short
        // whatever gold earlier tests left.
        CharModel.inst.UseGold(CharModel.inst.gold);
        CharModel.inst.AddGold(300);
        Play.Do("click comLifeVal/btnAddLife");
        UIShopReliveFrame shop = Play.Shown<UIShopReliveFrame>();
        Assert.Equal(2, shop.lstGoods.numItems);
        Assert.Equal("relive5", ((UIShopReliveRender)shop.lstGoods.GetChildAt(0)).ctrlType.selectedPage);
        Assert.Equal("relive20", ((UIShopReliveRender)shop.lstGoods.GetChildAt(1)).ctrlType.selectedPage);
        // Lives are read after the setup, so each later check is relative to this count.
        int lives = CharModel.inst.reliveCount;

        // 300 gold: asked, then told it is not enough
        Play.Do("click lstGoods/0");
        Assert.Equal(string.Format(GameText.SHOP_TIPS_3, 500, 5), Play.Shown<UIAskWindow>().txtContent.text);
        Play.Do("click btnConfirm");
        Assert.Equal(GameText.SHOP_TIPS_4, Play.Shown<UIConfirmWindow>().txtContent.text);
        Play.Do("click btnClose");
        // A refused purchase changes neither gold nor lives.
        Assert.Equal(300, CharModel.inst.gold);
        Assert.Equal(lives, CharModel.inst.reliveCount);

        // 300 more makes 600; paying 500 leaves the 100 checked below, and lives rise by 5.
        CharModel.inst.AddGold(300);
        Play.Do("click lstGoods/0");
        Play.Do("click btnConfirm");
        Assert.Equal(100, CharModel.inst.gold);
        Assert.Equal(lives + 5, CharModel.inst.reliveCount);

        // The video item opens no ask dialog: its 20 lives add straight onto the 5 already bought,
        // giving lives + 25.
        Play.Do("click lstGoods/1");
        Assert.Equal(lives + 25, CharModel.inst.reliveCount);

        Play.Do("click btnClose");
        Assert.Null(Play.Shown<UIShopReliveFrame>());
    }
}
