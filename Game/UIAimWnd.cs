/*
 * Window controller for UIAimComponent. AddReference finds or adds the component on "Anchors" and
 * registers it as a sub panel. ShowTarget and SetData only forward to it, and do nothing until
 * AddReference has set _comp.
 */
using UnityEngine;
using ProtoBuf;
public class UIAimWnd : ViewController
{
    private UIAimComponent _comp;
    public UIAimComponent Comp
    {
        get { return _comp;}
    }

    public UIAimWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        :base(model,wndName,prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // Adding the component when it is missing lets the prefab work either way.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIAimComponent>();
        if (_comp == null)
        {
            _comp =WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIAimComponent>();
        }
        AddSubPanel(_comp);
    }



    /// <summary>
    /// 显示目标的id
    /// </summary>
    /// <param name="id"></param>
    public void ShowTarget(ulong id)
    {
        if (_comp != null)
        {
            _comp.ShowTarget(id);
        }
    }

    public void SetData()
    {
        if (_comp != null)
        {
            _comp.SetData();
        }
    }
}
