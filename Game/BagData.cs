/*
 * Decides whether the bag red point should light up. The constructor subscribes to the local
 * player's item list. Each change rebuilds a snapshot of the gem and weapon items, selected by
 * view type, and compares it with the previous snapshot. The flag is set when the item count
 * differs, or when two items with the same template have different stack counts. Clear ends the
 * subscription.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BagData
{
    private bool isShowRP;
    public bool IsShowRP
    {
        get { return isShowRP;}
        set { isShowRP = value;}
    }
    /// <summary>
    /// Snapshot from the previous callback. It starts empty, so the first change that finds any
    /// matching item sets the flag.
    /// </summary>
    List<ItemProperty> oldItemList = new List<ItemProperty>();
    private ViAsynCallback<ViReceiveDataNode, object> _itemValueChangeCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    public BagData()
    {
        isShowRP = false;
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_itemValueChangeCallBack, _OnItemPropertyListChangeCallBack);
    }

    private void _OnItemPropertyListChangeCallBack(uint eventID, ViReceiveDataNode param0, object param1)
    {
        isShowRP = false;
        List<ItemProperty> newItemList = new List<ItemProperty>();
        foreach (var i in Player.LocalPlayer.Property.ItemList.Array)
        {
             ItemProperty itemProperty = (ItemProperty)i.Value.Property;
             ItemStruct itemDB = ViSealedDB<ItemStruct>.Data(itemProperty.Template);
             if (itemDB.m_viewType == (int) ItemRecord.ViewTypeEnum.BaoShi|| itemDB.m_viewType == (int)ItemRecord.ViewTypeEnum.WuQi)
             {
                newItemList.Add(itemProperty);
             }
        }
        // The nested loop compares every old/new pair, not matched positions. Two stacks of one
        // template, say 3 and 5, set the flag even when neither changed. An item swapped for a
        // different template at the same count does not.
        if (newItemList.Count==oldItemList.Count)
        {
            foreach (var currItem in oldItemList)
            {
                foreach (var newItem in newItemList)
                {
                    if (currItem.Template == newItem.Template&&currItem.StackCount != newItem.StackCount)
                    {
                        isShowRP = true;
                    }
                }
            }
        }
        else
        {
            isShowRP = true;
        }
        oldItemList.Clear();
        oldItemList.AddRange(newItemList);
        // This path can only turn the red point on. The flag itself is reset to false at the start
        // of every callback.
        if (IsShowRP&& AllWndInstance.Instance.MainWndInstance.IsOpen())
        {
            AllWndInstance.Instance.MainWndInstance.Comp.ShowBeiBaoRedPoint(true);
        }
    }

    public void Clear()
    {
        _itemValueChangeCallBack.End();
    }


}
