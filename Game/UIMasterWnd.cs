/*
 * Window controller that finds or adds a UIMasterComponent on the Anchors child, passes it mType
 * and registers it as a sub panel.
 */
using UnityEngine;
using System;

public class UIMasterWnd : ViewController, iLockPostion
{
    private UIMasterComponent _comp;
    public UIMasterComponent Comp { get { return _comp; } }

    public MasterType mType;
    public UIMasterWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMasterComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMasterComponent>();
        }
        // mType must be set before AddReference runs; Close resets it to Type_Equip, which the
        // next open then uses unless the type is set again.
        _comp.CurrMasterType = mType;
        AddSubPanel(_comp);
    }

    public override void Close()
    {
        base.Close();
        mType = MasterType.Type_Equip;
    }

    public void SetParam(object param)
    {
        // Convert.ToInt32 accepts boxed numbers and numeric strings as the list position.
        _comp.ResetListPostion(Convert.ToInt32(param));
    }

    public void ResetParam()
    {
    }
}
