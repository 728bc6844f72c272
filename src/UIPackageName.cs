using UnityEngine;
/// <summary>
/// ui包名字
/// </summary>
public class UIPackageName
{
    /// <summary>
    /// 游戏场景包
    /// </summary>
    public const string CHAMELEON = "Chameleon";

    /// <summary>
    /// 通用ui包
    /// </summary>
    public const string COMMON = "Common";

    /// <summary>
    /// 大厅进度界面的ui包
    /// </summary>
    public const string LOBBY = "Lobby";
}
