/// <summary>
/// Wraps CharModel gold and relive changes with UI feedback. Additions update the model first, then
/// open the reward animation window. When the animation finishes, a lobby refresh message is sent
/// and the caller's optional callback runs. Spending sends the refresh at once.
/// </summary>
public static class CharTool
{
    public static void AddGold(int val, System.Action onPlayComplete = null)
    {
        CharModel.inst.AddGold(val);
        WindowManager.Open(WindowId.REWARD_ANI, null, RewardAni.STATE_COIN);

        RewardAni win = WindowManager.GetWindow(WindowId.REWARD_ANI) as RewardAni;
        win.onPlayComplete.Add(() =>
        {
            Message.Send(MsgType.LB_REFRESH_GOLD, null);
            if(onPlayComplete != null) { onPlayComplete(); }
        } );
    }

    public static void UseGold(int val)
    {
        CharModel.inst.UseGold(val);
        Message.Send(MsgType.LB_REFRESH_GOLD, null);
    }

    public static void AddRelive(int val, System.Action onPlayComplete = null)
    {
        CharModel.inst.AddReliveCount(val);
        WindowManager.Open(WindowId.REWARD_ANI, null, RewardAni.STATE_RELIVE);

        RewardAni win = WindowManager.GetWindow(WindowId.REWARD_ANI) as RewardAni;
        win.onPlayComplete.Add(() =>
        {
            Message.Send(MsgType.LB_REFRESH_RELIVE, null);
            if (onPlayComplete != null) { onPlayComplete(); }
        });
    }

    public static void AddShopRandomGold(ObtainType obType)
    {
        const int gold_random = 41;                         // 0~40
        const int gold_min_val = 80;
        // Random.Range with ints excludes the upper bound, so the roll is 0 to 40 plus 80, giving
        // 80 to 120 gold.
        int randomVal = UnityEngine.Random.Range(0, gold_random) + gold_min_val;
        AddGold(randomVal);

        GameAnalytics.inst.SendObtainGoldEvent(obType, randomVal);
    }
}
