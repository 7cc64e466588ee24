/// <summary>
/// Window wrapper that carries a title and a text into its UIRuleDescriptionComp. The static
/// OpenWnd stores both strings on the shared window instance, then either pushes the window as a
/// child of the given controller or opens it as a resident window. AddReference later copies the
/// stored strings onto the component and registers it as a sub panel.
/// </summary>
public class UIRuleDescriptionWnd : ViewController
{
    private UIRuleDescriptionComp mComp;

    public string TitleName;
    public string Text;

    public UIRuleDescriptionWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) 
        : base(model, wndName, prefabName)
    {

    }

    public override void AddReference()
    {
        base.AddReference();

        // Expects an "Anchors" child that carries the component, since the assignments below
        // dereference the result.
        mComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRuleDescriptionComp>();
        mComp.TitleName = TitleName;
        mComp.Text = Text;

        AddSubPanel(mComp);
    }

    public static void OpenWnd(string title_name, string text, ViewController view_controller = null)
    {
        // The strings must be stored before the window opens, because AddReference reads them from
        // this same instance.
        AllWndInstance.Instance.RuleDescriptionWnd.TitleName = title_name;
        AllWndInstance.Instance.RuleDescriptionWnd.Text = text;

        if (view_controller != null)
            view_controller.PopChild(WndModuleDefine.WNDMODULE.WND_UIRuleDescriptionWnd);
        else
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UIRuleDescriptionWnd);
    }
}
