/*
 * Popup listing the rank descriptions of one beast's skills. Awake stacks it above the main beast
 * window and wires both close buttons. Init fills the labels from the first six skill rows after
 * sorting them by ascending Rank.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 天由技能
/// </summary>
public class UIBeastRankInfo:MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBack;
    public List<UILabel> lblRemark = new List<UILabel>();
    
    void Awake()
    {
        // The depth is the main window panel's depth plus 10, so this popup draws in front of it.
        transform.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth + 10;
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(goBack).onClick = OnClose;
    }
    
    void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close,
                    150, 1f);
        gameObject.SetActive(false);
    }
    
    public void Init(int BeastID)
    {
        List<DominateBeastSkillData> SkillDatas = ViSealedXMLHashDB<DominateBeastSkillData, DominateBeastSkillDataCollect>.Datas.FindAll(obj=>obj.BeastID == BeastID);
        if (SkillDatas == null)
        {
            HayUtil.Debug.LogWarning("Not Found Data, The Beast ID is" + BeastID);
            return;
        }
            
        // With fewer than six rows the labels keep their old text; lblRemark needs at least six
        // entries for the loop below.
        if(SkillDatas.Count < 6)
        {
            HayUtil.Debug.LogWarning("Data Count Less Then 6, The Beast ID is" + BeastID);
            return;
        }
        
        SkillDatas.Sort(SortDataByRankAsc);
        SkillDatas = SkillDatas.GetRange(0, 6);
        for(int i=0; i<SkillDatas.Count; i++)
        {
            lblRemark[i].text = UICommon.GetTextName(SkillDatas[i].PinZhiDescribe);
        }
    }
    
    /// <summary>
    /// Comparison for List.Sort that is negative when x has the lower Rank; for example, ranks 2
    /// and 5 give -3 and put x first.
    /// </summary>
    private int SortDataByRankAsc(DominateBeastSkillData x, DominateBeastSkillData y)
    {
        return x.Rank - y.Rank;
    }
}
