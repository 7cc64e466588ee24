/// <summary>
/// Resident window wrapping a GMComponent found on, or added to, the "Anchors" child. Its public
/// methods forward to that component only when it exists. SwicthState toggles the window: the first
/// call opens it, and a call while it is open sends the command, which also closes it.
/// </summary>
public class GMWnd : ViewController
{
    private GMComponent _gmComp;


    public GMWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName)
    {
    }

    public GMComponent GMComp
    {
        get { return _gmComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        _gmComp = WndRootGameobject.transform.Find("Anchors").GetComponent<GMComponent>();
        if(null == _gmComp)
        {
            // Falls back to adding the component, so a prefab without one still works.
            _gmComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<GMComponent>();
        }
        AddSubPanel(_gmComp);
    }


    void SendGM()
    {
        if (_gmComp != null)
        {
            _gmComp.SendGM();
        }
    }


    public void ShowLastGM()
    {
        if (_gmComp != null)
        {
            _gmComp.ShowLastGM();
        }
    }


    public void SwicthState()
    {
        // Checks the shared GMWndInstance, not this object, to decide between opening and sending.
        if (AllWndInstance.Instance.GMWndInstance.IsOpen() == false)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GM);
        }
        else
        {
            SendGM();
        }
    }
}
