/*
 * Window controller that finds or attaches the item use component under the "Anchors" child,
 * registers it as a sub panel, and exposes it through Comp. Both SetData overloads forward to the
 * component and are dropped when AddReference has not yet set _comp.
 */
using UnityEngine;

/// <summary>
/// Heroup Tips.
/// </summary>
public class UIUseItemWnd : ViewController
{
    UIUseItemComponent _comp;
    public UIUseItemWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {

    }

    public UIUseItemComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    #region Method
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUseItemComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUseItemComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(int id, int amount)
    {

        if (_comp != null)
        {
            _comp.SetData(id, amount);
        }
    }


    /// <summary>
    /// The three-argument form selects the component's multi-item path, where the count and the
    /// request use id and the display uses the reward's item.
    /// </summary>
    public void SetData(int id, int amount, int realRewardId)
    {
        if (_comp != null)
        {
            _comp.SetData(id, amount, realRewardId);
        }
    }
    #endregion
}
