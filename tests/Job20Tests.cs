// Job 20: the reward animation window (lives or coins), then its callback.
using UI.Lobby;
using Xunit;

public class Job20Tests
{
    [Fact]
    public void Job20_RewardAnimationPlaysThenCallsBack()
    {
        Play.Lobby();
        foreach (int state in new[] { RewardAni.STATE_RELIVE, RewardAni.STATE_COIN })
        {
            int calls = 0;
            // The callback only counts calls, so the asserts can tell when and how often it runs.
            Game.PlayRewardAni(state, () => calls++);
            Assert.Equal(state == RewardAni.STATE_RELIVE ? "relive" : "coin", Play.Shown<UIRewardAnimationCom>().ctrlState.selectedPage);
            Assert.Equal(0, calls);
            // One second covers the animation: by then the callback has run exactly once and the
            // window is closed.
            Play.Wait(1f);
            Assert.Equal(1, calls);
            Assert.Null(WindowManager.GetWindow(WindowId.REWARD_ANI));
        }
    }
}
