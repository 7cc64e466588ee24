/*
 * Base for item attribute panels. Binding runs _SetAttrList, which passes the template id of plain
 * item data to _SetItemAttrList for subclasses to handle. _OnRefreshItemCallback fills each
 * drag-panel row with an AttrbuiteData.
 */
using UnityEngine;

public class UIItemAttributeListBase : UIItemTempleteBase
{
    protected UIDragPanelOptimise _dragPanel;

    public override void AddReference()
    {
        base.AddReference();
        // Needs a Panel child that carries a UIDragPanelOptimise.
        _dragPanel = transform.FindChild("Panel").GetComponent<UIDragPanelOptimise>();

    }

    protected override void _Bind()
    {
        base._Bind();
        _SetAttrList();
    }

    

    protected virtual void _SetAttrList()
    {
        ItemDataBase commonItem = _GetCommonItemStruct();
        // Only RES_VALUE_ITEM data builds a list; other types leave the panel untouched.
        switch (commonItem.ItemType)
        {
            case ResValueType.RES_VALUE_ITEM:
                _SetItemAttrList(commonItem.ItemTemplate);//tempId
                break;
        }
    }
    protected virtual void _SetItemAttrList(int itemTemplet)//装备ID
    {    
    }

    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        AttrbuiteData data = (AttrbuiteData)dataElement;
        UIAttributeBase attrItem = go.GetComponent<UIAttributeBase>();
        // AddReference runs on every refresh, so a reused row has its caption label before SetData
        // binds to it.
        attrItem.AddReference();
        attrItem.SetData(data);
    }
}
