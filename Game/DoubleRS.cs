/*
 * One panel that serves two activity kinds, chosen by the inspector flag IsDouble. When IsDouble
 * is true it shows a double-reward activity: multiplier text, one of two title graphics, the end
 * time, and a button that lists upcoming rounds. When it is false it shows a festival drop
 * activity the same way the drop panel does, building name lists and a described text. Init first
 * toggles the objects for the chosen kind, then looks up the data by index and fills the labels.
 */
using System;
using UnityEngine;

public class DoubleRS : ActivityBase
{
    public bool IsDouble = true;
    public GameObject goFXGZ;
    public GameObject goTJHY;
    public GameObject goNextActivityInfo;
    public UILabel lbInfo;
    public UILabel lblEndTime;
    
    public GameObject RenWu;
    public GameObject RoleTexture;

    public GameObject goJRHD;

    public override void AddReference()
    {
        // The upcoming-rounds button is wired once here rather than on each Init.
        UIEventListener.Get(goNextActivityInfo).onClick = OnNextActivityInfo;
    }
    public override void RemoveReference()
    {

    }

    private DoubleRewardDetail m_CurrentActivityData;

    private FestivalDropDetail m_CurrentFestivalActivityData;


    public override void Init(object data)
    {
        int targetIndex = Convert.ToInt32(data);

        // The visibility toggles run before the existence checks, so an unknown index still shows
        // the right layout with stale labels.
        goJRHD.SetActive(!IsDouble);
        goTJHY.SetActive(IsDouble);
        goFXGZ.SetActive(IsDouble);

        RenWu.SetActive(IsDouble);
        RoleTexture.SetActive(!IsDouble);

        goNextActivityInfo.SetActive(IsDouble);

        if (IsDouble)
        {
            if (!UIDataMgr.Ins.AcitivityBusiness.ExistsDoubleActivity(targetIndex))
            {
                return;
            }

            m_CurrentActivityData = UIDataMgr.Ins.AcitivityBusiness.GetDoubleActivityData(targetIndex);

            // Days are truncated from TotalDays while Hours and Minutes are the remainder, e.g. 1
            // day 3 h 15 min shows 1, 3 and 15.
            TimeSpan dateBetween = ViTickCount.Date(Player.LocalPlayer.Property.OperateActivityList.Array[new ViStreamInt32(m_CurrentActivityData.Index)].Property.FinishTime.Value) - ViTickCount.Date(ViTimerInstance.SeverTime);
            lblEndTime.text = string.Format(UICommon.GetTextName(90330480), (int)dateBetween.TotalDays, dateBetween.Hours, dateBetween.Minutes);



            // The Title string picks between the two title objects, overriding the toggles set
            // above.
            if (m_CurrentActivityData.Title == "FuXingGaoZhao")
            {
                goFXGZ.SetActive(true);
                goTJHY.SetActive(false);
            }
            else
            {
                goFXGZ.SetActive(false);
                goTJHY.SetActive(true);
            }

            int nameID = GetTextID(m_CurrentActivityData.SystemType);
            // Unknown system types give −1 and leave lbInfo with its previous text; otherwise
            // MultiNum fills the format.
            if (nameID != -1)
            {
                lbInfo.text = string.Format(UICommon.GetTextName(nameID), m_CurrentActivityData.MultiNum);
            }
        }
        else
        {
            if (!UIDataMgr.Ins.AcitivityBusiness.ExistsFestivalDrop(targetIndex))
            {
                return;
            }

            m_CurrentFestivalActivityData = UIDataMgr.Ins.AcitivityBusiness.GetFestivalDropData(targetIndex);

            string s1 = string.Empty;
            for (int i = 0; i < m_CurrentFestivalActivityData.SystemTypeList.Count; i++)
            {
                int textId = UIDataMgr.Ins.AcitivityBusiness.GetTextID(m_CurrentFestivalActivityData.SystemTypeList[i]);
                // Only positive text ids add a system name to the list.
                if (textId > 0)
                {
                    s1 += UICommon.GetTextName(textId);
                    if (i >= 0 && i < m_CurrentFestivalActivityData.SystemTypeList.Count - 1)
                    {
                        s1 += "、";
                    }
                }
            }

            string itemNames = string.Empty;
            for (int i = 0; i < m_CurrentFestivalActivityData.Rewards.RewardList.Count; i++)
            {
                ItemStruct thisData = ViSealedDB<ItemStruct>.Data((int)m_CurrentFestivalActivityData.Rewards.RewardList[i].ItemID);
                if (thisData != null)
                {
                    itemNames += thisData.Name;
                    if (i >= 0 && i < m_CurrentFestivalActivityData.Rewards.RewardList.Count - 1)
                    {
                        itemNames += "、";
                    }
                }
            }

            // Describe holds a numeric text id, parsed with int.Parse; Note, the system list and
            // the item names fill {0}, {1} and {2}.
            lbInfo.text = string.Format(UICommon.GetTextName(int.Parse(m_CurrentFestivalActivityData.Describe)), m_CurrentFestivalActivityData.Note, s1, itemNames);

            TimeSpan dateBetween = ViTickCount.Date(Player.LocalPlayer.Property.OperateActivityList.Array[new ViStreamInt32(m_CurrentFestivalActivityData.Index)].Property.FinishTime.Value) - ViTickCount.Date(ViTimerInstance.SeverTime);
            lblEndTime.text = string.Format(UICommon.GetTextName(90330480), (int)dateBetween.TotalDays, dateBetween.Hours, dateBetween.Minutes);
        }
    }

    public override void ReSetData(object data)
    {
    }

    /// <summary>
    /// Maps each double-reward system type to the text id of its description format. TYPE_NULL and
    /// any unlisted value fall through to −1.
    /// </summary>
    private int GetTextID(int type)
    {
        DoubleRewardType activityType = (DoubleRewardType)type;
        switch (activityType)
        {
            case DoubleRewardType.TYPE_NULL:
                break;
            case DoubleRewardType.TYPE_NORMAL:
                return 90330310;
            case DoubleRewardType.TYPE_ELITE:
                return 90330320;
            case DoubleRewardType.TYPE_EMENG:
                return 90330330;
            case DoubleRewardType.TYPE_DALUO:
                return 90330360;
            case DoubleRewardType.TYPE_LEIYU:
                return 90330350;
            case DoubleRewardType.TYPE_LINGSHOU:
                return 90330370;
            case DoubleRewardType.TYPE_BAILONG:
                return 90330380;
            case DoubleRewardType.TYPE_SKY_MONSTER:
                return 90330340;
            case DoubleRewardType.TYPE_TOWER:
                return 90330390;
            case DoubleRewardType.TYPE_ARENA:
                return 90330400;
            case DoubleRewardType.TYPE_JINBI_SHOP:
                return 90330410;
            case DoubleRewardType.TYPE_ZUANSHI_SHOP:
                return 90330420;
            case DoubleRewardType.TYPE_DAQIAN_SHOP:
                return 90330430;
            case DoubleRewardType.TYPE_TOWER_SHOP:
                return 90330440;
            case DoubleRewardType.TYPE_LINGLU_SHOP:
                return 90330450;
            case DoubleRewardType.TYPE_JINSHI_SHOP:
                return 90330460;
            default:
                break;
        }
        return -1;
    }

    /// <summary>
    /// Only wired when IsDouble; if Init returned early, m_CurrentActivityData is still the default
    /// struct, its NextList null, and the click does nothing.
    /// </summary>
    private void OnNextActivityInfo(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (m_CurrentActivityData.NextList == null)
        {
            return;
        }
        if (m_CurrentActivityData.NextList.Count == 0)
        {
            // An empty schedule shows a fixed message instead of a list.
            UICommon.ShowMessage(90340240);
        }
        else
        {
            string s = string.Empty;
            for (int i = 0; i < m_CurrentActivityData.NextList.Count; i++)
            {
                // Each entry becomes "begin--end" in yyyy.MM.dd form, a line break, then the
                // type's multiplier text. Two rounds give four lines, joined by a newline between
                // entries but not after the last.
                s += ViTickCount.Date(m_CurrentActivityData.NextList[i].BeginTime).ToString("yyyy.MM.dd") + "--" + ViTickCount.Date(m_CurrentActivityData.NextList[i].EndTimeTime).ToString("yyyy.MM.dd") + "\n" + string.Format(UICommon.GetTextName(GetTextID(m_CurrentActivityData.NextList[i].SystemType)), m_CurrentActivityData.NextList[i].MultiNum);
                if (i + 1 < m_CurrentActivityData.NextList.Count)
                {
                    s += "\n";
                }
            }
            UICommon.ShowMessage(s);
        }
    }
}
