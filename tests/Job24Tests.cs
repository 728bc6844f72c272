// Job 24: the gold and lives counters of level select and the shop follow gold and lives changes.
using UI.Common;
using UI.Lobby;
using Xunit;

public class Job24Tests
{
    [Fact]
    public void Job24_CountersFollowGoldAndLives()
    {
        UISelectLevel lobby = Play.Lobby();
        UiPlay.Click("btnShop");
        UIShopFrame shop = UiPlay.Pane<UIShopFrame>(WindowId.SHOP);

        CharTool.AddGold(40);
        HostCommands.Wait(1f);
        string gold = CharModel.inst.gold.ToString();
        Assert.Equal(gold, ((UIGoldValCom)lobby.comGoldVal).txtGold.text);
        Assert.Equal(gold, ((UIGoldValCom)shop.comGoldVal).txtGold.text);

        CharTool.UseGold(15);
        gold = CharModel.inst.gold.ToString();
        Assert.Equal(gold, ((UIGoldValCom)lobby.comGoldVal).txtGold.text);
        Assert.Equal(gold, ((UIGoldValCom)shop.comGoldVal).txtGold.text);

        CharTool.AddRelive(2);
        HostCommands.Wait(1f);
        Assert.Equal(CharModel.inst.reliveCount.ToString(), ((UILifeValCom)lobby.comLifeVal).txtLife.text);
    }
}
