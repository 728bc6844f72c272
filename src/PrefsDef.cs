/// <summary>
/// Holds the PlayerPrefs key names as constants, so every read and write of a setting uses the same
/// string; IAPCenter reads and writes HAS_IAP and IS_NO_AD through them. GUIDE_RECORD is a format
/// pattern: string.Format with stage 3 gives the key guideStage3.
/// </summary>
public class PrefsDef {
    /// <summary>
    /// 静音属性
    /// </summary>
    public const string MUTE = "mute";
    /// <summary>
    /// 当前语言 id
    /// </summary>
    public const string LANGUE_Id = "langue";

    public const string HAS_IAP = "hasIap";

    public const string IS_NO_AD = "isNoAd";

    public const string RECORD = "record";

    public const string REWARD_RECORD = "rewardRecord";

    public const string GOLD = "gold";

    public const string PLAYER_ID = "playerId";

    public const string RELIVE_COUNT = "reliveCount";

    public const string ACHIEVE_PLAYER_ID = "achievePlayerId";

    public const string FIRST_AWAKE_TIME = "FirstAwakeTime";

    public const string DAILY_DATA = "dailyData";

    public const string CONSECUTIVE_DAY = "consecutiveDay";

    public const string SEVEN_REWARD_LAST_DAY = "sevenRewardLastDay";

    public const string SEVEN_REWARD_CNT = "sevenRewardCnt";

    public const string GUIDE_RECORD = "guideStage{0}";

    public const string EVALUATE_STATE = "EVALUATE_STATE";

    public const string REFUSE_EVALUATE_TIME = "REFUSE_EVALUATE_TIME";
}
