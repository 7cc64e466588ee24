/*
 * Fills a scrolling drag panel with attribute rows. _Bind builds the list and _UpdateBind rebuilds
 * it. Both paths hand _data to _dragPanel.Begin with a row callback. Each row callback gives the
 * row's UIAttributeBase the _IsUpdate check, then calls AddReference and SetData. AddReference
 * must run before either bind, because _dragPanel is only looked up there.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnitityAttributeUpList : UIAttributeListTempleteBase<AttrbuiteData>
{
    protected UIDragPanelOptimise _dragPanel;

    public override void AddReference()
    {
        base.AddReference();
        _dragPanel = transform.Find("Panel").GetComponent<UIDragPanelOptimise>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }



    protected override void _Bind()
    {
        base._Bind();
        _SetAttrList();
    }

    protected virtual void _SetAttrList()
    {
        _InitStrangerList(_data);
    }

    protected virtual void _UpdateAttrList()
    {
        _UpdateStrangerList(_data);
    }

    protected override void _UpdateBind()
    {
        base._UpdateBind();
        _UpdateAttrList();
    }

    /// <summary>
    /// Identical to _OnUpdateRefreshItemCallback; the two bind paths differ only in which delegate
    /// they pass.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        AttrbuiteData attr = (AttrbuiteData)dataElement;
        UIAttributeBase itemController = go.GetComponent<UIAttributeBase>();
        // This is set before SetData because rows such as UIWeaponAttributeUp start their value
        // animation inside SetData and query this delegate on each step.
        itemController.IsOnUpdateDele = _IsUpdate;
        // AddReference runs on every refresh, so the row's labels are looked up before SetData
        // writes to them.
        itemController.AddReference();
        itemController.SetData(attr);
    }

    private void _InitStrangerList(List<AttrbuiteData> list)
    {
        _dragPanel.Begin<AttrbuiteData>(list, _OnRefreshItemCallback, 5);
    }

    protected void _OnUpdateRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        AttrbuiteData attr = (AttrbuiteData)dataElement;
        UIAttributeBase itemController = go.GetComponent<UIAttributeBase>();
        itemController.IsOnUpdateDele = _IsUpdate;
        itemController.AddReference();
        itemController.SetData(attr);
    }

    private void _UpdateStrangerList(List<AttrbuiteData> list)
    {
        _dragPanel.Begin<AttrbuiteData>(list, _OnUpdateRefreshItemCallback, 5);
    }

    /// <summary>
    /// Always true, so rows that consult this delegate take their counting-up branch.
    /// </summary>
    private bool _IsUpdate()
    {
        return true;
    }
}
