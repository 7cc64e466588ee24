/*
 * Binds one bag slot to a stone record. InitContent draws or hides the slot's icon and wires its
 * click, and a click opens the detail panel through ControlCenter. The panel opens in install mode
 * off the stone page and in pick mode on it.
 */
using System;
using UnityEngine;

public class BagItem : MonoBehaviour
{
    public MasterStoneWnd ControlCenter;
    private DominateStoneProperty SelfStr;
    private int mCurrentIndex;
    public void InitContent(DominateStoneProperty str, int SelfIndex)
    {
        this.mCurrentIndex = SelfIndex;
        this.SelfStr = str;
        Transform showItemTrans = this.transform.Find("P_UIRoleItemIcon");
        // ID 0 marks an empty slot, so the icon is hidden and any click handler left from a
        // previous record is cleared.
        if (str.ID == 0)
        {
            if (showItemTrans != null)
            {
                showItemTrans.gameObject.SetActive(false);
            }
            UIEventListener.Get(this.gameObject).onClick = null;
        }
        else
        {
            DominateStoneLevelData leveldatas = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(SelfStr.Type, SelfStr.Level);
            // Reuses the existing icon object when one was found, otherwise creates one under this
            // slot; the stack count is shown as its label.
            showItemTrans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(leveldatas.ID, 108, 0, String.Empty), Vector3.one *0.69f, Vector3.zero, this.transform, 0, 0, false, String.Empty, String.Empty, String.Empty, this.SelfStr.Count.ToString(), showItemTrans == null ? null : showItemTrans.gameObject, false).transform;
            showItemTrans.GetComponent<BoxCollider>().enabled = false;
            showItemTrans.gameObject.SetActive(true);
            UIEventListener.Get(this.gameObject).onClick = ShowCurrentStoneScreen;
        }
        
    }

    /// <summary>
    /// 显示具体的石头界面
    /// </summary>
    /// <param name="go"></param>
    public void ShowCurrentStoneScreen(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage())
        {
            //是替石头界面
            ControlCenter.ShowItemShowScreen(false, this.SelfStr,false,0);
        }
        else
        {
            ControlCenter.ShowItemShowScreen(true, this.SelfStr,false,0);
        }
    }
}
