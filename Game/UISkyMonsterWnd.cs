
/// <summary>
/// Window controller for the sky-monster main panel. AddReference takes or adds UISkyMonsterMainCpt
/// on "Anchors" and registers it as a sub-panel. Open, Back and PopChild only call the base.
/// </summary>
public class UISkyMonsterWnd : ViewController
{
    private UISkyMonsterMainCpt _comp;

    public UISkyMonsterMainCpt Comp
    {
        get
        {
            return _comp;
        }
    }

    public UISkyMonsterWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();

    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkyMonsterMainCpt>();
        if (null == _comp)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISkyMonsterMainCpt>();
        }

        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }

    /// <summary>
    /// Does nothing unless the window is open and the component exists.
    /// </summary>
    public void ShowMatchingUI()
    {
        if (IsOpen() && _comp != null)
        {
            _comp.ShowMatchingUI();
        }
    }

    /// <summary>
    /// Same guard as ShowMatchingUI. Delay chooses the component's DelayHideMatchingUI over an
    /// immediate HideMatchingUI.
    /// </summary>
    public void HideMatchingUI(bool Delay = false)
    {
        if (IsOpen() && _comp != null)
        {
            if (Delay)
            {
                _comp.DelayHideMatchingUI();
            }
            else
            {
                _comp.HideMatchingUI();
            }
        }
    }
}
