/*
 * Controls the touch notice window. AddReference finds or adds a TouchNoticeComponent on "Anchors"
 * and registers it as a sub panel. Every ShowMessage variant clears _closeDele, writes the content
 * (which opens the panel and starts its 1.5 second auto close), then the title. The variants that
 * take a delegate store it afterwards and route the component's OnClose through _CloseBtnOnClick.
 * That method runs the stored delegate, or deactivates the resident window when none is stored.
 */
using System;



using UnityEngine;
using ProtoBuf;


public class TouchNoticeWnd : ViewController
{ 
    private TouchNoticeComponent _comp;

    private UIDelegate.Dele _closeDele;
    public TouchNoticeWnd(WndModuleDefine.WNDMODULE model,string wndName,string prefabName)
        :base( model,wndName,prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        // Works whether or not the prefab already carries the component.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<TouchNoticeComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<TouchNoticeComponent>();
        }
        AddSubPanel(_comp);
    }

    public void ShowMessage(string title, string content)
    {

        _closeDele = null;
        this._comp.SetContent(content);
        this._comp.SetTitle(title);
    }
    public void ShowMessageWithColor(string title, string content, string color)
    {

        _closeDele = null;
        this._comp.SetContent(content, color);
        this._comp.SetTitle(title);
    }
    public void ShowMessage(string title, string content, UIDelegate.Dele CloseDele)
    {
        // ShowMessage clears _closeDele, so the passed delegate is stored after it.
        ShowMessage(title, content);
        _closeDele = CloseDele;
        // Close is routed through _CloseBtnOnClick, which runs the stored delegate alone on close
        // and falls back to the default handling once a later message clears it.
        this._comp.SetDelegate(_CloseBtnOnClick);
    }
    public void ShowMessage(string title, string content, UIDelegate.Dele CloseDele,string color)
    {
        // Same order as the uncoloured overload: ShowMessageWithColor clears _closeDele, so the
        // delegate is stored after it.
        ShowMessageWithColor(title, content, color);
        _closeDele = CloseDele;
        this._comp.SetDelegate(_CloseBtnOnClick);
    }
    public override void AddEventListener()
    {
        // Relies on AddReference having assigned _comp first.
        _comp.OnClose = _CloseBtnOnClick;
    }
    public override void DeleteEventListener()
    {
    }

    private float _GetResourceNessary()
    {
        return ResourceManager.Progress.Perc;
    }
    private void _CloseBtnOnClick()
    {
        if (_closeDele != null)
        {
            _closeDele();
        }
        else
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice,true);
        }
    }
    /// <summary>
    /// 点击继续后禁用
    /// </summary>
    public void DisableOnClick()
    {
        if (_comp != null)
        {
            // Turns off the first BoxCollider found under the panel's parent so clicks stop
            // closing the notice. It also cancels the auto close, so the notice stays up until
            // closed another way. A BoxCollider must exist there, since GetComponentInChildren
            // returns null otherwise.
            _comp.transform.parent.GetComponentInChildren<BoxCollider>().enabled = false;
            _comp.CancelInvokeDeactive();
        }
    }
}
