/*
 * Singleton that decides whether the seven-day sign-in reward can be claimed today and grants the
 * reward for the current day number. Both methods read CharModel, where sevenRewardLastDay is a
 * day of the year and sevenRewardCnt is the reward number. GetReward gives gold on days 1, 3 and
 * 5, revives on days 2, 4 and 6, and the sign-in runner (PLAYER_ID.CHICKEN) on day 7. It does
 * not change either counter.
 */
using System;

public sealed class SevenRewardTool {

    static readonly SevenRewardTool _inst;

    static SevenRewardTool() {
        _inst = new SevenRewardTool();
    }

    /// <summary>
    /// 私有构造类
    /// </summary>
    SevenRewardTool() {

    }

    /// <summary>
    /// 单例接口
    /// </summary>
    /// <value>The inst.</value>
    public static SevenRewardTool inst {
        get { return _inst; }
    }

    /// <summary>
    /// 7天签到奖励是否正在进行
    /// </summary>
    public bool IsSevenRewardAvailable() {
        int lastDayOfYear = CharModel.inst.sevenRewardLastDay;
        int cnt = CharModel.inst.sevenRewardCnt;
        DateTime now = DateTime.Now;
        int nowDayOfYear = now.DayOfYear;
        bool ret = false;
        // Compares only the day of the year: lastDay 40, today 41 and cnt 3 give true, while cnt 8
        // or a claim earlier today gives false.
        if(nowDayOfYear != lastDayOfYear && cnt <= 7) {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetReward() {
        // A count outside 1 to 7 matches no case and grants nothing.
        switch(CharModel.inst.sevenRewardCnt) {
            case 1:
                CharTool.AddGold(GameDefine.sevenReward1);
                break;
            case 2:
                CharTool.AddRelive(GameDefine.sevenReward2);
                break;
            case 3:
                CharTool.AddGold(GameDefine.sevenReward3);
                break;
            case 4:
                CharTool.AddRelive(GameDefine.sevenReward4);
                break;
            case 5:
                CharTool.AddGold(GameDefine.sevenReward5);
                break;
            case 6:
                CharTool.AddRelive(GameDefine.sevenReward6);
                break;
            case 7:
                CharModel.inst.AddPlayer((int)PLAYER_ID.CHICKEN);
                break;
        }
    }
}
