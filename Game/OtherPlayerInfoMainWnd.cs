/// <summary>
/// Window controller whose Open, Back and Close simply call the base class. AddReference finds
/// OtherPlayerInfoMainCpt on the root's "Anchors" child, adding one if none exists, registers it as
/// a sub-panel, and exposes it through Comp.
/// </summary>
public class OtherPlayerInfoMainWnd : ViewController
{
    private OtherPlayerInfoMainCpt _comp;
    public OtherPlayerInfoMainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public OtherPlayerInfoMainCpt Comp { get { return _comp; } }
    public override void Open()
    {
        base.Open();
    }
    public override void Back()
    {
        base.Back();
    }
    public override void Close()
    {
        base.Close();
    }
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<OtherPlayerInfoMainCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<OtherPlayerInfoMainCpt>();
        }
        AddSubPanel(_comp);
    }
}
