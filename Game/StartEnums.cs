/// <summary>
/// 上报给SDK的角色统计状态(Submit的state参数)
/// </summary>
public enum eReportStastisState
{
    CreateRole = 1,
    LevelUp = 2,
}

/// <summary>
/// 上报给SDK的操作类型(ReportOptData的type)
/// </summary>
public enum OptType
{
    CreateRole = 1,
    EnterGame = 2,
}

/// <summary>
/// 登录方式：用户名登录即服务器的LOGIN_IN
/// </summary>
public enum LoginType
{
    LOGIN_BY_USERNAME = (int)ViRPCLoginType.LOGIN_IN,
}
