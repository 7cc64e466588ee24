/*
 * Left panel of the role board for leveling a hero with experience items. SetData stores the hero
 * id and rebuilds the grid: each item row of the use-rise type gets a clone of the hidden Item
 * template, set up with the hero's ids and slot and wired to _ExpItemClicked. While listeners are
 * attached, a change in the player's item list re-runs SetData on the matching cell so counts stay
 * current. _ExpItemClicked forwards each reported use to the role board's exp animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroLevelUPComponent : UIRoleBoardLeftBase {

    private bool m_isNoHaveItem;
    private UIGrid m_root;
	private GameObject m_item;
	/// <summary>
	/// Cells made by _AddItem; _ClearItems destroys them before each rebuild, so repeated SetData
	/// calls do not stack cells.
	/// </summary>
	private List<ExpItemBase> m_items = new List<ExpItemBase>();
    /// <summary>
    /// Handle for the item-list subscription; End in RemoveEventListener detaches it, so attach and
    /// remove must stay paired.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _packageSlotUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        m_root = transform.Find("AnchorsRight/LevelUP/Grid").GetComponent<UIGrid>();
        m_item = transform.Find("AnchorsRight/LevelUP/Item").gameObject;
        // The template stays hidden; each clone is switched on in _AddItem.
        m_item.SetActive(false);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_packageSlotUpdateCallBack, _PackageSlotUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _packageSlotUpdateCallBack.End();
    }

    /// <summary>
    /// 设置HeroID
    /// </summary>
    /// <param name="id"></param>
    public override void SetData(ulong id)
    {
        base.SetData(id);
        _AddItem();
    }

    private void _ClearItems()
    {
        if (m_items.Count > 0)
        {
            foreach (var item in m_items)
            {
                NGUITools.Destroy( item.gameObject );
            }
            m_items.Clear();
        }
    }

    private void _ChangeItemNum()
    {
        foreach (ExpItemBase exp in m_items)
        {
            exp.SetNumLabel();
        }
    }

    /// <summary>
    /// 生成Items已经列表
    /// </summary>
    private void _AddItem()
    {
        _ClearItems();

        List<ItemStruct> itemStructs = ViSealedDB<ItemStruct>.Datas;

        for (int i = 0; i < itemStructs.Count; i++)
        {
            if (itemStructs[i].m_Type == (int)ITEM_TYPE.ITEM_TYPE_USED_RISE)
            {
                ExpItemBase item = NGUITools.AddChild(m_root.gameObject, m_item).GetComponent<ExpItemBase>();
                item.gameObject.SetActive(true);
                // The hero's servant template id, passed back in every click report.
                item.SetTargetId((uint)LocalPlayerControler.Instance.GetServantTempleteID(_id));
                item.SetId(_id);
                item.SetSlot(i);
                item.SetData(itemStructs[i].ID);
                item.ExpItemClicked = _ExpItemClicked;
                m_items.Add(item);
            }
        }

        m_root.Reposition();
        m_root.repositionNow = true;
    }

    /// <summary>
    /// Refreshes only the first cell whose item id matches the changed item's template; changes to
    /// any other item leave the grid as it is.
    /// </summary>
    private void _PackageSlotUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        ReceiveDataItemProperty item = (ReceiveDataItemProperty)val;

        foreach (ExpItemBase exp in m_items)
        {
            if (exp.CurItemID == (int)item.Template)
            {
                exp.SetData((int)item.Template);
                break;
            }
        }
    }

    /// <summary>
    /// 传入itemID
    /// </summary>
    /// <param name="itemId"></param>
    public void _SetItemId(int itemId)
    {
        // True only when exactly one of the item is owned.
        m_isNoHaveItem = Player.LocalPlayer.GetItemCount(itemId) == 1;  
    }

    /// <summary>
    /// The hero's exp and level are read at report time, so the role board gets the real values,
    /// not the cell's preview totals.
    /// </summary>
    private void _ExpItemClicked(int itemId, float time, uint targetId, bool isBegin)
    {
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemId);
        HeroProperty property = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        AllWndInstance.Instance.RoleBoardInstance.Comp.ChangeExpAnimation(property.Exp, itemStruct.m_EffectValue,
                                                                          property.Level, itemId, targetId, isBegin);
    }
}
