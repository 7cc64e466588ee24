namespace WndModuleDefine
{
    /// <summary>
    /// 服务器开放的功能编号 (OpenFunctionBusiness.FunctionControlList) 中的子界面; 排行榜为 3,
    /// 同 UIMainComponent 的 RankBtn.
    /// </summary>
    public enum SubPanel
    {
        WND_Rank = 3,
    }
}
