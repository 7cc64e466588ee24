/*
 * Window controller for the mount panel: after the base setup, AddReference gets or adds the
 * MonsterRideComp on the Anchors child and registers it as a sub-panel, which Comp then exposes.
 */
using UnityEngine;
public class UIMonsterRideWnd : ViewController
{
	private MonsterRideComp _Comp;
	
	public UIMonsterRideWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName): base(model, wndName, prefabName)
	{
	}
	
	public MonsterRideComp Comp
	{
		get
		{
			return _Comp;
		}
	}
	
	public override void Open()
	{
		base.Open();
	}

	public override void AddReference()
    {
        base.AddReference();
		
		_Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<MonsterRideComp>() as MonsterRideComp ;
        if (_Comp == null)
        {    
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<MonsterRideComp>() as MonsterRideComp;
        }
        AddSubPanel(_Comp);
    }
}
