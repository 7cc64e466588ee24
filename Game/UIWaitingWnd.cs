/*
 * Controller for a waiting and message window whose UIWaitingComponent sits under the Anchors
 * child. Callers set a timer or style, show a title and content, and can pass a close delegate.
 * When the component's close fires, that delegate runs; without one, the touch notice window is
 * deactivated.
 */
using System;
using UnityEngine;

public class UIWaitingWnd : ViewController
{
    public UIWaitingWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {

    }
    private UIDelegate.Dele _closeDele;
    private UIWaitingComponent _comp;
    public UIWaitingComponent Comp
    {
        get { return _comp; }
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
        // Adds the component when the Anchors object has none, so later calls have a _comp to use.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWaitingComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWaitingComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetWaitingTime(float time, eWaitingWndStyleType type)
    {
        // This setter and SetType do nothing before AddReference has set _comp.
        if (_comp != null)
        {
            _comp.SetTime(time, type);
        }
    }
    public void SetType(eWaitingWndStyleType type)
    {
        if (_comp != null)
        {
            _comp.SetType(type);
        }
    }

    public void ShowMessage(string title, string content)
    {
        // Showing a message clears any earlier close delegate, so closing falls back to
        // deactivating the touch notice window unless a delegate overload sets a new one.
        _closeDele = null;
        _comp.SetContent(content);
        _comp.SetTitle(title);
    }
    public void ShowMessageWithColor(string title, string content,string color)
    {
        _closeDele = null;
        _comp.SetContent(content, color);
        _comp.SetTitle(title);
    }

    /// <summary>
    /// The delegate is stored after ShowMessage runs, because ShowMessage itself resets _closeDele
    /// to null.
    /// </summary>
    public void ShowMessage(string title, string content, UIDelegate.Dele CloseDele)
    {
        ShowMessage(title, content);
        _closeDele = CloseDele;
        _comp.SetDelegate(CloseDele);
    }

    public void ShowMessage(string title, string content, UIDelegate.Dele CloseDele,string color)
    {
        ShowMessageWithColor(title, content,color);
        _closeDele = CloseDele;
        _comp.SetDelegate(CloseDele);
    }

    #region 接口
    public override void AddEventListener()
    {
        // The component's close event goes through _CloseBtnOnClick, which picks the stored
        // delegate or the default.
        _comp.OnClose = _CloseBtnOnClick;
    }

    public override void DeleteEventListener()
    {

    }
    #endregion

    #region 资源进度汇报
    private float _GetResourceNessary()
    {
        return ResourceManager.Progress.Perc;
    }
    #endregion

    // Event Handle function

    private void _CloseBtnOnClick()
    {
        if (_closeDele != null)
        {
            _closeDele();
        }
        else
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice, true);
        }
    }
}
