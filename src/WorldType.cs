/// <summary>
/// World identifiers as static uint fields, not consts, so they cannot be used as switch labels.
/// GUIDE (1) is the world LobbyInit checks for a first run.
/// </summary>
public class WorldType
{
    public static uint NONE = 0;

    /// <summary>
    /// 新手引导关
    /// </summary>
    public static uint GUIDE = 1;

    /// <summary>
    /// 巴西
    /// </summary>
    public static uint BRAZIL = 2;

    /// <summary>
    /// 俄国
    /// </summary>
    public static uint RUSSIA = 3;
}
