/// <summary>
/// Holds the game-wide vocabulary: enums for messages, windows, goods, achievements and events,
/// language display names, a log record, a scene-load callback and two one-method interfaces. Most
/// enums leave their values to the compiler, so each member's int is its position counting from 0,
/// and inserting a member shifts every one after it. A few enums set explicit numbers. Several
/// goods enums end in MAX, whose value equals the count of real members before it.
/// </summary>
public enum AchieveState
{
    GET,
    NOT_GET,
    LOCK,
    INVALID,
}

public enum AchieveType
{
    DEF,
    COMPLETE_STAGE,//通关
    COLLECT_ITEM,//收集道具
    NONE_CHANGE_COLOR,//不变色通关
}

public enum CharEvent
{
    GOLD_UPDATE,
    RELIVE_UPDATE,
    PLAYER_CHANGED,
}

public enum DailyEvent
{
    DAILY_VIDEO_UPDATE,
    DAILY_LOGIN,
}

public enum DebugType
{
    Console,
    Memory,
    System,
    Screen,
    Quality,
    Environment,
}

public enum EvaluateState
{
    /// <summary>
    /// The explicit 0 to 2 keep these ints fixed even if the members are reordered.
    /// </summary>
    NEVER_EVALUATE = 0,
    REFUSE_EVALUATE = 1,
    ALREADY_EVALUATE = 2,
}

/// <summary>
/// UI淡入效果
/// </summary>
public enum FadeInType
{
    /// <summary>
    /// The In and Out enums line up by position, from NoFade at 0 through Right at 5, so ScaleIn
    /// and ScaleOut share the value 1.
    /// </summary>
    NoFade,
    ScaleIn,
    UpIn,
    DownIn,
    LeftIn,
    RightIn,
}

/// <summary>
/// UI淡出效果
/// </summary>
public enum FadeOutType
{
    NoFade,
    ScaleOut,
    UpOut,
    DownOut,
    LeftOut,
    RightOut,
}

public enum FitScreen
{
    None,       //不适配
    Center,     //以相机中心适配
    FullScreen, //全屏适配
}

/// <summary>
/// MAX is 4 here, one past GOLD_10000 at 3.
/// </summary>
public enum GOODS_GOLD_TYPE
{
    GOLD_VIEW_AD,//观看广告
    GOLD_2000,
    GOLD_5000,
    GOLD_10000,
    MAX,
}

/// <summary>
/// The iOS relive goods sit at 3 and 4 in the same sequence, and MAX is 5.
/// </summary>
public enum GOODS_RELIVE_TYPE
{
    RELIVE_5,
    RELIVE_20,
    RELIVE_50,
    IOS_RELIVE_20,//iOS用单独的商品ID
    IOS_RELIVE_50,//iOS用单独的商品ID
    MAX,
}

public enum GOODS_RUNNER_TYPE
{
    CHARACTER_1 = 0,
    CHARACTER_2 = 1,
    CHARACTER_3 = 2,
    CHARACTER_4 = 3,
    CHARACTER_5 = 4,
    MAX = 5,
}

/// <summary>
/// MAX comes to 3, after REMOVE_AD at 1 and RUNNER_SPREE at 2.
/// </summary>
public enum GOODS_TYPE
{
    VIEW_AD,//观看广告
    REMOVE_AD,
    RUNNER_SPREE,
    MAX,
}

public enum GameName
{
    /// <summary>
    /// -1 lies below every real game, and CHAMELEON is pinned at 0.
    /// </summary>
    Scene_Invalid = -1,
    CHAMELEON = 0,//变色龙
}

/// <summary>
/// The values skip 24, so casting a stage number of 24 to this enum gives a value with no name.
/// </summary>
public enum GuideStageID
{
    SPEED_UP = 22,
    DOUBLE_JUMP = 23,
    UNLOCK = 25,
}

/// <summary>
/// Each constant's name is a language code and its value is that language's own display name,
/// written in its own script.
/// </summary>
public static class LangueName
{
    public const string en_US = "English";
    public const string zh_CN = "简体中文";
    public const string zh_TW = "繁體中文";
    public const string pt = "Português";
    public const string ru = "русский язык";
    public const string ja = "日本語";
    public const string es = "Español";
    public const string ko = "한국어";
    public const string id = "Indonesia";
    public const string de = "Deutsche";
    public const string ms = "Melayu";
    public const string th = "ไทย";
    public const string vi = "Tiếng việt";
    public const string ar = "العربية";
    public const string it = "Italiano";
    public const string fr = "Le français";
}

/// <summary>
/// The time is kept as a string, like the other fields, and not as a timestamp.
/// </summary>
public struct LogData
{
    public string time;
    public string type;
    public string message;
    public string stackTrace;
}

/// <summary>
/// Ordinals follow declaration order, so a message added in the middle renumbers every later one.
/// </summary>
public enum MsgType
{
    LB_RE_INIT,//自身初始化
    LB_REFRESH_GOLD,//刷新金币
    LB_REFRESH_RELIVE,//刷新复活次数

    HIT_LIGHTNING,//碰到闪电
    HIT_HUABAN,//碰到画板
    HIT_REWARD_ITEM,//碰到道具
    RESTART_RUN,//重新开始跑步
    RUNNER_CHANGE_COLOR,//玩家切换颜色
    
    RUNNER_DEAD,//玩家死亡
    HIT_END,//碰到终点
    HIT_MOVIE,//碰到动画触发区域
    COMPLETE_STAGE,//通关
    MOVIE_PLAY_END,//动画播放完成

    RUN_TO_DIRECTION,
    DO_JUMP,
    BEGIN_ROTATE_RUNNER,
    DESTORY_ITEM,
    ENTER_FAN,

    EXIT_FAN,
    PASS_CHANGE_COLOR_DOOR,
    HIT_RELIVE_POS,
    SHOW_GUIDE_TEXT,
    HIDE_GUIDE_TEXT,

    SHOW_RELIVE_ASK,//死亡后显示复活询问
    RELIVE_ASK_COMPLETE,
    NOTIFY_USE_RELIVE_RESULT,
    WATCH_VIEDO_TO_GET_RELIVE,
    UPDATE_SOCCER_NUM,

    LEVEL_ENTER,//加载完场景进入游戏
    GAME_PAUSE,
    GAME_CONTINUE,

    ESCAPE_PRESSED,//按下返回键

    IAP_UPDATE,//iap更新
    NO_AD_UPDATE,//去广告状态更新
    IAP_BUY_SUCCESS,
    FB_RMT_CFG_UPDATE,//fb远程配置更新
    AD_VIDEO_STATE_CHANGE,//广告状态变更
}

/// <summary>
/// The param argument defaults to null, so callers may invoke it with no argument.
/// </summary>
public delegate void LoadSceneCallBack(object param = null);

public interface IColor
{
    UnityEngine.Color GetColor();
}

public interface ITrigger
{
    void Trigger();
}

public enum ObtainType
{
    /// <summary>
    /// NONE is 0, the default value of any field of this type.
    /// </summary>
    NONE,//沒有任何獎勵
    OT_VIDEO_REWARD,//獲得道具方式=看广告
    OT_PURCHASE,//谷歌购买获得道具方式
    OT_BAIDUAD_NOTIFY//百度广告领取回调
}

public enum ReliveType
{
    USE_PROPS,
    UN_USE_PROPS,
}

public enum RewardItemType
{
    DEF,
    GUOQI,
    SPHERE,
}

public enum RunnerEvent
{
    GET_SPEED_UP,
    GET_HUABAN_SPEED,
    SPEED_UP_LOSE,
    AUTO_COLOR_COUNT_UPDATE,
}

public enum RunDirection
{
    X,
    Z,
    Z_REVERSE,
}

public enum SALE_TYPE
{
    RMB,//人民币
    GOLD,//金币
    FREE,//免费,看视频
    SIGNIN,//连续签到
}

public enum ShowAdType
{
    SAT_INTERSTITIA,//插屏缩写
    SAT_DAILY_VIDEO,
}

public enum SoundEvent
{
    MUTE_UPDATE,
}

public enum StageAchieveOrder
{
    /// <summary>
    /// COMPLETE_STAGE is 0 here but 1 in AchieveType, where DEF holds 0, so the two enums can't be
    /// converted through their int values.
    /// </summary>
    COMPLETE_STAGE,
    COLLECT_ALL_ITEM,
    NONE_CHANGE_COLOR,
}

public enum StageEvent
{
    ACHIEVE_POINT_UPDATE,
}

/// <summary>
/// UI名字
/// 按照界面层级顺序
/// </summary>
public enum WindowId
{
    //其他界面
    ASK,
    CONFIRM,

    /// <summary>
    /// RATE_US comes last, at 19, and adding a window anywhere above it shifts its number.
    /// </summary>
    PAUSE_MENU,//暂停界面
    GAME_FRAME,//游戏界面
    SETTLE_MENU,//闯关结算界面

    SETTING,//设置
    LANGUE, //语言设置

    AD_WAITING,//播放广告正在加载
    SELECT_LEVEL,

    SHOP,//商店总界面
    SHOP_GOLD,
    IOS_SHOP_GOLD,
    SHOP_RELIVE,
    SHOP_RUNNER,

    SEVEN_REWARD,//7日奖励
    SPECIAL_REWARD,//特别奖励
    LOADING_TIP,
    REWARD_ANI,
    COMFIRM_AD,//确认观看广告

    //置顶
    RATE_US,//引导评分界面
}

public enum UseGoldType
{
    /// <summary>
    /// NONE is 0 and serves as the default for fields of this type.
    /// </summary>
    NONE,
    UGT_BUY_CHAR,
}
