/// <summary>
/// 服务器开放的功能编号(OpenFunctionBusiness.FunctionControlList); 其余编号2-6由调用处直接写数字
/// </summary>
public enum FunctionControlIndex
{
    /// <summary>
    /// 抽卡界面的魂石查看(热卡)
    /// </summary>
    HotCard = 1,
}
