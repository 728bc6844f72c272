/// <summary>
/// 第三方SDK配置
/// </summary>
public class ThirdConfig
{
    /// <summary>
    /// Firebase配置
    /// </summary>
    public const string DATABASE_URL = "";
    
    /// <summary>
    /// 其他配置
    /// </summary>
    public const string ROOT_NAME = "chameleon";
    /// <summary>
    /// Const strings are copied into calling code at compile time, so changing them requires
    /// rebuilding the callers.
    /// </summary>
    public const string WEB_CLIENT_ID = "YOUR_WEB_CLIENT_ID";
    public const string GOOGLE_PLAY_APP_ID = "YOUR_GOOGLE_PLAY_APP_ID";

    public const string SHARE_URL = "https://share.example/deeplink";
    public const string INVITE_TITLE = "funny game for play!";

    //友盟
    public const string UMENG_APP_KEY = "YOUR_UMENG_APP_KEY";
    public const string UMENG_CHANNEL_ID = "appstore";

    /// <summary>
    /// This is a static field rather than a const, so it is read at runtime and can be reassigned.
    /// </summary>
    public static string IOS_APP_ID = "YOUR_IOS_APP_ID";
}
