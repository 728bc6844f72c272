/// <summary>
/// Tag定义
/// </summary>
public class TagDefine
{
    /// <summary>
    /// 地形的开始坐标
    /// </summary>
    public const string START_POS = "StartPos";

    /// <summary>
    /// Like the other values here, this must spell a tag exactly as it is defined in the Unity
    /// project.
    /// </summary>
    public const string REWARD_ITEM = "RewardItem";

    /// <summary>
    /// 对应LockCube脚本
    /// </summary>
    public const string LOCK_CUBE = "LockCube";
}
