/**
 * 广告相关定义，方便其他功能模块调用
 */

public class AdSceneName {

    /// <summary>
    /// 广告位：旗帜
    /// </summary>
    public const string SCN_BANNER = "scn_banner";


    /// <summary>
    /// 广告位：结算插屏
    /// </summary>
    public const string SCN_INSERT_SETTLE = "scn_insert_settle";
    /// <summary>
    /// 广告位：开始游戏插屏
    /// </summary>
    public const string SCN_INSERT_GAME_START = "scn_insert_game_start";

    /// <summary>
    /// 广告位：退出游戏插屏
    /// </summary>
    public const string SCN_INSERT_GAME_EXIT = "scn_insert_game_exit";
    
    /// <summary>
    /// 广告位：任务插屏
    /// </summary>
    public const string SCN_INSERT_QUEST = "scn_insert_quest";

    /// <summary>
    /// 广告位：轻结算UI
    /// </summary>
    public const string SCN_NATIVE_SETTLE = "scn_native_settle";


    ///---------------------------- 视频广告主要场景名 、激活插屏屏蔽广告，用于检测激励视频广告是否在预定见面加载状态

    /// <summary>
    /// 广告位：结算视频
    /// </summary>
    public const string SCN_VIDEO_SETTLE = "scn_video_settle";
    /// <summary>
    /// 广告位：通用视频，三个按钮
    /// </summary>
    public const string SCN_VIDEO_COMMON = "scn_video_common";
    /// <summary>
    /// 广告位：关闭商店视频
    /// </summary>
    public const string SCN_VIDEO_SHOP_CLOSE = "scn_video_shop_close";
    /// <summary>
    /// 广告位：开机视频
    /// </summary>
    public const string SCN_VIDEO_LOGIN = "scn_video_login";
    /// <summary>
    /// 广告位：关卡解锁视频
    /// </summary>
    public const string SCN_VIDEO_UNLOCK = "scn_video_unlock";
    /// <summary>
    /// 广告位：限时礼包视频
    /// </summary>
    public const string SCN_VIDEO_TIMEGIFT = "scn_video_timegift";
}
