/*
 * Wraps the beast main window: AddReference finds or attaches the UIBeastMainComp under "Anchors",
 * registers it as a sub-panel, and UILogic exposes it to the other beast panels.
 */
using UnityEngine;

public class UIBeastMainController : ViewController
{
    private UIBeastMainComp _UILogic;
	public UIBeastMainController(WndModuleDefine.WNDMODULE model, 
		string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}
	
	public UIBeastMainComp UILogic
	{
		get
		{
		    return _UILogic;
		}
	}

    public override void Open()
    {
        base.Open();
    }
	
	public override void AddReference()
	{
		base.AddReference();
		_UILogic = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBeastMainComp>();
		// Adds the component when the prefab lacks one, so UILogic is set once AddReference has
		// run.
		if (_UILogic == null)
		{
		    _UILogic = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBeastMainComp>();
		}
		AddSubPanel(_UILogic);
	}
}
