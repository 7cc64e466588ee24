
/// <summary>
/// Window controller for the team panel. AddReference takes the UISkyMonsterTeamCpt on the
/// "Anchors" child, adding one if missing, and registers it with AddSubPanel. Open, Back and
/// PopChild only call the base. SetActive toggles the component's object rather than the window.
/// </summary>
public class UISkyMonsterTeamWnd : ViewController
{
    private UISkyMonsterTeamCpt _comp;

    public UISkyMonsterTeamCpt Comp
    {
        get
        {
            return _comp;
        }
    }

    public UISkyMonsterTeamWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkyMonsterTeamCpt>();
        if (null == _comp)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISkyMonsterTeamCpt>();
        }

        AddSubPanel(_comp);
    }

    public void SetActive(bool bActive)
    {
        _comp.gameObject.SetActive(bActive);
    }
}
