/*
 * Window controller for the bonus info panel. AddReference finds the GodBlessInfoCpt on the
 * Anchors child, adds one if it is absent, and registers it as a sub-panel; Comp exposes it so
 * callers can fill it after the window opens.
 */
using UnityEngine;

public class GodBlessInfoWnd : ViewController
{
	private GodBlessInfoCpt _comp;
	public GodBlessInfoCpt Comp
	{
		get
		{
			return _comp;
		}
	}


	public GodBlessInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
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
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<GodBlessInfoCpt>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<GodBlessInfoCpt>();
        }
        AddSubPanel(_comp);
	}
}
