/*
 * Window wrapper for the story dialog. AddReference finds or adds the UIDialogComponent on the
 * Anchors child and registers it as a sub panel, and SetData stores the talk list and passes it to
 * that component once it exists.
 */
using UnityEngine;
using WndModuleDefine;
using System.Collections.Generic;

public class UIDialogWnd : ViewController
{
    UIDialogComponent _hudComp;
	List<TalkBasicStruct> _dataList = new List<TalkBasicStruct>();

    public UIDialogWnd(WNDMODULE model, string wndName, string  prefabName) : base(model, wndName, prefabName) { }

	public UIDialogComponent Comp
	{
		get{ 
			return _hudComp;
		}
	}

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

	public override void AddReference ()
    {
		_hudComp = WndRootGameobject.transform.Find ("Anchors").GetComponent<UIDialogComponent> ();
        if (_hudComp == null)
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDialogComponent>();

		AddSubPanel(_hudComp); 
	}

	public virtual void SetData(List<TalkBasicStruct> dataList)
	{
	    _dataList = dataList;
        // Before AddReference has run, the list is only stored and not shown.
        if (_hudComp != null)
            _hudComp.SetDataList(dataList);
	}
}
