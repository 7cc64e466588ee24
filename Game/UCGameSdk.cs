// Stand-in for the UC (9game) Android SDK's Unity side: UCGameSdk's calls into the native SDK and the
// UCCallbackMessage receiver the channel manager derives from. A device without the SDK: nothing
// initialises, no one signs in (empty sid), nothing is paid, and no callback ever arrives.

/// <summary>
/// UC SDK的调用入口; 没有SDK时调用什么也不做
/// </summary>
public static class UCGameSdk
{
    public static void initSDK(bool debugMode, int logLevel, int gameId, int serverId, int orientation, bool enablePayHistory, bool enableLogout)
    {
    }

    public static void login(bool enableGameAccount, string gameAccountTitle)
    {
    }

    public static void logout()
    {
    }

    public static void exitSDK()
    {
    }

    //未登录, 没有sid
    public static string getSid()
    {
        return string.Empty;
    }

    public static void pay(float amount, int serverId, string roleId, string roleName, string grade, string customInfo, string notifyUrl, string transactionNumCP)
    {
    }
}

/// <summary>
/// UC SDK回调的接收者, 即渠道管理器本身; 没有SDK时不会有回调
/// </summary>
public class UCCallbackMessage : SdkMgrBase
{
}
