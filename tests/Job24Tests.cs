// Job 24: the gold and lives counters follow gold and lives changes (one counter of each kind; the
// shops' counters are the same views).
using UI.Common;
using UI.Lobby;
using Xunit;

public class Job24Tests
{
    [Fact]
    public void Job24_CountersFollowGoldAndLives()
    {
        UISelectLevel lobby = Play.Lobby();
        CharTool.AddGold(40);
        Play.Wait(1f);
        Assert.Equal(CharModel.inst.gold.ToString(), ((UIGoldValCom)lobby.comGoldVal).txtGold.text);

        CharTool.UseGold(15);
        Assert.Equal(CharModel.inst.gold.ToString(), ((UIGoldValCom)lobby.comGoldVal).txtGold.text);

        CharTool.AddRelive(2);
        Play.Wait(1f);
        Assert.Equal(CharModel.inst.reliveCount.ToString(), ((UILifeValCom)lobby.comLifeVal).txtLife.text);
    }
}
