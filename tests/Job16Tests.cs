// Job 16: the gold shop from the gold counter: a video for gold, with the day's count.
using UI.Lobby;
using Xunit;

public class Job16Tests
{
    [Fact]
    public void Job16_GoldCounterOpensTheGoldShop_VideoForGold()
    {
        Play.NewDay();
        Play.Lobby();
        Play.Do("click comGoldVal/btnAddGold");
        UIShopGoldFrame shop = Play.Shown<UIShopGoldFrame>();
        Assert.Equal(string.Format(GameText.SHOP_TIPS_5, 5), shop.btnViewAd.txtVideoNum.text);

        int gold = CharModel.inst.gold;
        Play.Do("click btnViewAd");
        Assert.InRange(CharModel.inst.gold - gold, 80, 120);
        Assert.Equal(string.Format(GameText.SHOP_TIPS_5, 4), shop.btnViewAd.txtVideoNum.text);

        Play.Do("click btnClose");
        Assert.Null(Play.Shown<UIShopGoldFrame>());
    }
}
