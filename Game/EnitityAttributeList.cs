using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 属性列表: 每行一条属性(AttrbuiteData), 行由"Panel"下的拖动面板复用
/// </summary>
public class EnitityAttributeList : UIAttributeListTempleteBase<AttrbuiteData>
{
    protected UIDragPanelOptimise _dragPanel;

    // Rows shown at a time. The callers that don't call InitVisibleSize get 5, the count that
    // EnitityAttributeUpList shows; the true default isn't known.
    private int _visibleSize = 5;

    public void InitVisibleSize(int size)
    {
        _visibleSize = size;
    }

    public override void AddReference()
    {
        base.AddReference();
        _dragPanel = transform.Find("Panel").GetComponent<UIDragPanelOptimise>();
    }

    protected override void _Bind()
    {
        base._Bind();
        _dragPanel.Begin<AttrbuiteData>(_data, _OnRefreshItemCallback, _visibleSize);
    }

    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIAttributeBase itemController = go.GetComponent<UIAttributeBase>();
        itemController.AddReference();
        itemController.SetData((AttrbuiteData)dataElement);
    }
}
