/// <summary>
/// Default values for the remote settings, which RmtCfg returns and RmtCfgDef copies into its table
/// whenever no fetched value applies. Times are in seconds: 86400 is 24 hours and 3600 is one hour.
/// DEF_AD_RS "8,2" and DEF_AD_OD "0,1" match arrRdmSeed and arrOrder in each entry of
/// DEF_AD_CH_POLICY. DEF_GAME_ORDER is a static field, not a const, so it starts empty and can be
/// reassigned at runtime. All the other values are compiled into their callers.
/// </summary>
public class RmtDef {

    /// <summary>
    /// EnterGame 排序
    /// </summary>
    public static string DEF_GAME_ORDER = string.Empty;

    /// <summary>
    /// 广告渠道随机种子
    /// </summary>
    public const string DEF_AD_RS = "8,2";

    /// <summary>
    /// 广告渠道默认顺序
    /// </summary>
    public const string DEF_AD_OD = "0,1";

    /// <summary>
    /// 广告渠道展示策略
    /// </summary>
    public const int DEF_AD_SS = 1;

    /// <summary>
    /// 插屏广告cd时间（秒）
    /// </summary>
    public const int DEF_ITL_CD_SC = 60;

    /// <summary>
    /// 玩家升级后，前doDAUT更新时重置的插屏，插屏广告cd时间（秒）
    /// </summary>
    public const int DEF_ITL_ROOKIE_CD_SC = 120;

    /// <summary>
    /// 玩家升级后，前doAUT更新时间内DAU_Player不+1（秒）
    /// </summary>
    public const int DEF_ROOKIE_PROTECT_SC = 86400;

    /// <summary>
    /// 云策略在线特价商品持续时间
    /// </summary>
    public const int SPEC_GOODS_DURATION = 3600;

    /// <summary>
    /// 云策略特价商品的触发CD默认值
    /// </summary>
    public const int SPEC_GOODS_TRIGGER_CD = 86400;

    /// <summary>
    /// 插屏触发策略默认值（AD_Ist_Policys）
    /// </summary>
    public const string DEF_AD_IST_POLICY = "{\"policy\": [{\"totalDay\": \"1\",\"cd\": \"120\",\"count\": \"0\"},{\"totalDay\": \"99999\",\"cd\": \"60\",\"count\": \"0\"}]}";

    /// <summary>
    /// 渠道选择策略默认值（AD_Ch_Policys）
    /// </summary>
    public const string DEF_AD_CH_POLICY = "{\"policy\": [{\"firstChoise\": \"1\",\"arrRdmSeed\":[8,2],\"arrOrder\": [0,1]}, {\"firstChoise\": \"1\",\"arrRdmSeed\":[8,2],\"arrOrder\": [0,1]}, {\"firstChoise\": \"1\",\"arrRdmSeed\":[8,2],\"arrOrder\": [0,1]}, {\"firstChoise\": \"1\",\"arrRdmSeed\":[8,2],\"arrOrder\": [0,1]}]}";

    /// <summary>
    /// FB　插屏广告请求间隔（秒）
    /// </summary>
    public const int FB_AD_CD_SC = 0;


    /// <summary>
    /// FB 原生广告陷阱次数，默认为0不限制
    /// </summary>
    public const int FB_NATIVE_AD_TRAP_COUNT = 0;

    /// <summary>
    /// 评价游戏的游戏等级(在游戏中)
    /// </summary>
    public const int DAILY_PASS_LEVEL_SHOW_EVALUATE = 3;
}
