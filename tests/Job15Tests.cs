// Job 15: the shop from level select: its goods list; a video gives 80 to 120 gold, five a day,
// with the day's count shown.
using UI.Lobby;
using Xunit;

public class Job15Tests
{
    [Fact]
    public void Job15_ShopVideoGivesGoldFiveTimesADay()
    {
        Play.NewDay();
        Play.Lobby();
        Play.Do("click btnShop");
        UIShopFrame shop = Play.Shown<UIShopFrame>();
        Assert.Equal(1, shop.lstGoods.numItems);
        UIShopGoodsRender goods = (UIShopGoodsRender)shop.lstGoods.GetChildAt(0);
        Assert.Equal("viewAd", goods.ctrlType.selectedPage);
        Assert.Equal(string.Format(GameText.SHOP_TIPS_5, 5), goods.txtVideoNum.text);

        for (int left = 4; left >= 0; left--)
        {
            int gold = CharModel.inst.gold;
            Play.Do("click lstGoods/0");
            Assert.InRange(CharModel.inst.gold - gold, 80, 120);
            Assert.Equal(string.Format(GameText.SHOP_TIPS_5, left), goods.txtVideoNum.text);
            Play.Wait(4.5f);   // the goods take touches again 5 s after a video
        }
        Assert.False(goods.enabled);
        int goldNow = CharModel.inst.gold;
        Play.Do("click lstGoods/0");
        Assert.Equal(goldNow, CharModel.inst.gold);

        Play.Do("click btnBack");
        Assert.Null(Play.Shown<UIShopFrame>());
    }
}
