/*
 * Item attribute list that resolves the item template passed in by the parent's _SetAttrList. It
 * fills its drag panel with attribute rows through the shared row callback.
 */
using System.Collections.Generic;
using UnityEngine;

//根据数据项获取装备属性面板
public class UIItemAttrbuteList : UIItemAttributeListBase
{
    protected override void _SetItemAttrList(int itemTemplet)
    {
        ItemStruct item = _GetItemStruct(itemTemplet);
    }

    /// <summary>
    /// 加载战斗属性列表表头
    /// </summary>
    private void _UpdateStrangerList(List<AttrbuiteData> list)
    {
        // Each element of list is handed to _OnRefreshItemCallback as its row is refreshed.
        _dragPanel.Begin(list, _OnRefreshItemCallback);	
    }
}
