/*
 * Window controller that finds or attaches the star-up result component under the "Anchors" child,
 * registers it as a sub panel, and forwards SetType, SetData and the back callback to it. Calls
 * made before AddReference has set _comp are dropped silently, and SetType should come before
 * SetData because the component reads the type while filling.
 */
using UnityEngine;

/// <summary>
/// Heroup Tips.
/// </summary>
public class UIUpStarSuccessWnd : ViewController
{
    UIUpStarSuccessComponent _comp;

    public UIUpStarSuccessWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
    }
    #region Method
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUpStarSuccessComponent>();
        // A prefab that already carries the component is reused; otherwise one is added at
        // runtime.
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUpStarSuccessComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(ulong id = 0)
    {
        if (_comp != null)
        {
            _comp.SetData(id);
        }
    }

    public void SetType(int type = 1)
    {
        if (_comp != null)
        {
            _comp.SetType(type);
        }
    }
    public virtual void SetBackDele(UIDelegate.Dele backDele)
    {
        if (_comp != null)
        {
            _comp.SetBackDele(backDele);
        }
    }

    #endregion
}
