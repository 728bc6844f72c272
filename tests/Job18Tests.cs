// Job 18: the runner shop: runners with price and state, runner 4 for gold (ask, pay, own, select),
// runner 2 by sign-in (notice), runners 3 and 5 by video, selecting an owned runner, its model shown.
using System.Linq;
using UI.Common;
using UI.Lobby;
using Xunit;

public class Job18Tests
{
    [Fact]
    public void Job18_RunnerShop_BuySelectAndEarnRunners()
    {
        CharModel.inst.ChangePlayer(1);
        UIShopRunnerFrame shop = Play.RunnerShop();
        UIShopRunnerCom Card(int i) => ((UIShopRunnerRender)shop.lstRunner.GetChildAt(i)).frmAvatar;
        void Turn(int i) => Play.Turn(shop, i);
        Assert.Equal(5, shop.lstRunner.numItems);
        Assert.Equal(new[] { "free", "signin", "rmb", "gold", "rmb" }, new[] { Card(0), Card(1), Card(2), Card(3), Card(4) }.Select(c => c.ctrlSaleType.selectedPage));
        Assert.Equal(GameText.SALE_RUNNER_4, Card(3).txtGoldPrice.text);
        Assert.Equal(PlayerTempletData.GetTemplet(4).szName, Card(3).txtName.text);
        Assert.Equal("selected", Card(0).ctrlState.selectedPage);
        for (int i = 0; i < 5; i++)
        {
            Assert.NotNull(((UIShopRunnerRender)shop.lstRunner.GetChildAt(i)).playerObj);
        }
        bool owns2 = CharModel.inst.HasAchievePlayer(2);   // once the sign-in gave it
        Turn(1);
        Assert.Equal(owns2 ? "unselected" : "unachieved", Card(1).ctrlState.selectedPage);

        // runner 2 comes with the sign-in: a notice while it is not owned
        Assert.Equal(!owns2, Play.Shows("lstRunner/1/frmAvatar/btnBuy"));
        if (!owns2)
        {
            Play.Do("click lstRunner/1/frmAvatar/btnBuy");
            Assert.Equal(GameText.SHOP_TIPS_1, Play.Shown<UIConfirmWindow>().txtContent.text);
            Play.Do("click btnClose");
        }

        // runner 4 for 14888 gold: asked; not enough, then enough
        CharModel.inst.UseGold(CharModel.inst.gold);
        Turn(3);
        Assert.False(Play.Shows("lstRunner/3/frmAvatar/btnSelect"));
        Play.Do("click lstRunner/3/frmAvatar/btnBuy");
        Assert.Equal(string.Format(GameText.SHOP_TIPS_2, 14888, PlayerTempletData.GetTemplet(4).szName), Play.Shown<UIAskWindow>().txtContent.text);
        Play.Do("click btnConfirm");
        Assert.Equal(GameText.SHOP_TIPS_4, Play.Shown<UIConfirmWindow>().txtContent.text);
        Play.Do("click btnClose");
        Assert.False(CharModel.inst.HasAchievePlayer(4));
        CharModel.inst.AddGold(20000);
        Play.Do("click lstRunner/3/frmAvatar/btnBuy");
        Play.Do("click btnConfirm");
        Assert.Equal(20000 - 14888, CharModel.inst.gold);
        Assert.True(CharModel.inst.HasAchievePlayer(4));
        Assert.Equal(4, CharModel.inst.playerId);
        Assert.Equal("selected", Card(3).ctrlState.selectedPage);

        // runners 3 and 5 by video (3 may be owned already, job 7): owned and chosen
        foreach (int id in new[] { 3, 5 })
        {
            Turn(id - 1);
            Play.Do("click lstRunner/" + (id - 1) + "/frmAvatar/" + (CharModel.inst.HasAchievePlayer(id) ? "btnSelect" : "btnBuy"));
            Assert.True(CharModel.inst.HasAchievePlayer(id));
            Assert.Equal(id, CharModel.inst.playerId);
        }

        // back to an owned runner
        Turn(0);
        Play.Do("click lstRunner/0/frmAvatar/btnSelect");
        Assert.Equal(1, CharModel.inst.playerId);
        Assert.Equal("selected", Card(0).ctrlState.selectedPage);
        Play.Do("click btnBack");
        Assert.Null(Play.Shown<UIShopRunnerFrame>());
    }
}
