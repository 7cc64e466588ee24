/*
 * Fills a festival-drop activity panel. Init looks up the drop detail by its index and joins two
 * "、"-separated name lists, one of the systems the drop applies to and one of its reward items. It
 * formats them with the detail's Note into the info label, then shows the time left until the
 * activity's finish time.
 */
using System;
using UnityEngine;

public class ActivityDropRS : ActivityBase
{
    public UILabel title;
    public UILabel value;

    public UILabel info;

    public override void AddReference()
    {

    }
    public override void RemoveReference()
    {

    }

    private FestivalDropDetail m_CurrentActivityData;
    public override void Init(object data)
    {
        // The caller passes the activity index as a boxed value; Convert.ToInt32 accepts any
        // convertible numeric or string form.
        int targetIndex = Convert.ToInt32(data);

        // An unknown index returns at once, so the labels keep whatever the previous Init wrote.
        if (!UIDataMgr.Ins.AcitivityBusiness.ExistsFestivalDrop(targetIndex))
        {
            return;
        }

        m_CurrentActivityData = UIDataMgr.Ins.AcitivityBusiness.GetFestivalDropData(targetIndex);

        string s1 = string.Empty;
        for (int i = 0; i < m_CurrentActivityData.SystemTypeList.Count; i++)
        {
            int textId = UIDataMgr.Ins.AcitivityBusiness.GetTextID(m_CurrentActivityData.SystemTypeList[i]);
            // Only system types that map to a positive text id add a name.
            if (textId > 0)
            {
                s1 += UICommon.GetTextName(textId);
                if (i >= 0 && i < m_CurrentActivityData.SystemTypeList.Count - 1)
                {
                    s1 += "、";
                }
            }
        }

        string itemNames = string.Empty;
        for (int i = 0; i < m_CurrentActivityData.Rewards.RewardList.Count; i++)
        {
            ItemStruct thisData = ViSealedDB<ItemStruct>.Data((int)m_CurrentActivityData.Rewards.RewardList[i].ItemID);
            if (thisData != null)
            {
                itemNames += thisData.Name;
                if (i >= 0 && i < m_CurrentActivityData.Rewards.RewardList.Count - 1)
                {
                    itemNames += "、";
                }
            }
        }

        // Describe holds a numeric text id, parsed with int.Parse, whose format gets Note as {0},
        // the system list as {1} and the item names as {2}.
        info.text = string.Format(UICommon.GetTextName(int.Parse(m_CurrentActivityData.Describe)), m_CurrentActivityData.Note, s1, itemNames);

        TimeSpan dateBetween = ViTickCount.Date(Player.LocalPlayer.Property.OperateActivityList.Array[new ViStreamInt32(m_CurrentActivityData.Index)].Property.FinishTime.Value) - ViTickCount.Date(ViTimerInstance.SeverTime);
        // With a finish 2 days 5 h 30 min after server time, TotalDays truncates to 2 and Hours
        // and Minutes give 5 and 30.
        value.text = string.Format(UICommon.GetTextName(90330480), (int)dateBetween.TotalDays, dateBetween.Hours, dateBetween.Minutes);
    }

    public override void ReSetData(object data)
    {
    }
}
