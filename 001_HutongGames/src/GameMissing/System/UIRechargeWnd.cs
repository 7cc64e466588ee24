/// <summary>
/// 充值窗口(WND_Recharge): 由主界面/VIP窗口/顶部标题栏切换打开
/// </summary>
public class UIRechargeWnd : ViewController
{
    public UIRechargeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
