/*
 * Shows a scrollable list of pass-level reward rows built from the first expedition table record,
 * and marks each row as claimed, claimable or locked by comparing its ID with the player's
 * ExpeditionRewardLevel and ExpeditionLevel. Show sets the highlighted index from the current
 * level, attaches a listener on ExpeditionRewardLevel and calls Refresh, while Hide ends that
 * listener. Refresh rebuilds the row list, records whether any reward is claimable for the claim
 * button, and scrolls so the current level's row is in view. _OnRefreshCallback fills each row
 * when the panel asks for it, and a reward-level change while the panel is active runs Refresh
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExpeditionPassLevelRewardComp : MonoBehaviour
{
    public GameObject BtnClose;
    public GameObject Mask;
    public UIButton BtnGet;
    public UILabel LblBtnGet;

    public UIDragPanelOptimise PanelOptimise;
    public CornerMaskComp CupCornerComp;
    
    //mIndex 当前层数所在下标
    private bool mHasReward;
    /// <summary>
    /// Refresh uses this value to pick the scroll target, and _OnRefreshCallback uses it to pick
    /// the highlighted row; it is a position in the list after zero-ID entries are dropped. A
    /// negative value means no row is current.
    /// </summary>
    private int mIndex = 0;
    /// <summary>
    /// Both are recomputed by each Refresh from the row count; mEndIndexRegin marks where the last
    /// mOffsetNum rows begin.
    /// </summary>
    private int mEndIndex = 0;
    private int mEndIndexRegin = 0;
    private int mListNum = 0;
    /// <summary>
    /// Rows closer than this to either end of the list scroll to that end instead of to a position
    /// near mIndex.
    /// </summary>
    private int mOffsetNum = 3;

    public void Show()
    {
        // Level 1 gives index 0; a level of 0 gives -1, which Refresh treats as having no current
        // row.
        mIndex = (int)Player.LocalPlayer.Property.ExpeditionLevel - 1;
        this.gameObject.SetActive(true);
        AddEventListeners();
        Refresh();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        RemoveEventListeners();
        CupCornerComp.SetTargetActive();
    }

    private void AddEventListeners()
    {
        UIEventListener.Get(Mask).onClick = OnMaskClick;
        UIEventListener.Get(BtnClose).onClick = OnMaskClick;
        // The same End call that RemoveEventListeners makes runs before Attach, so calling Show
        // again does not leave a second attachment.
        _RewardLevelCallBack.End();
        Player.LocalPlayer.Property.ExpeditionRewardLevel.CallbackList.Attach(_RewardLevelCallBack, _OnRewardLevelCallBack);
    }

    private void RemoveEventListeners()
    {
        _RewardLevelCallBack.End();
    }

    private void OnMaskClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        Hide();
    }

    #region 界面刷新
    private void Refresh()
    {
        // Only the first record of the expedition table is read. If its array is null, the panel
        // keeps whatever it showed before.
        ExpeditionCompleteData[] tItemList = ViSealedXMLHashDB<ExpeditionData, ExpeditionDataCollect>.Datas[0].ExpeditionCompleteSection.ExpeditionCompleteDatas;
        if (tItemList == null)
        {
            return;
        }
        List<ExpeditionCompleteData> tList = new List<ExpeditionCompleteData>();
        ExpeditionCompleteData tDatasTemp;
        mHasReward = false;
        for (int i = 0; i < tItemList.Length; i++)
        {
            tDatasTemp = tItemList[i];
            // Zero-ID entries are skipped, so list positions count only the nonzero entries.
            if (tDatasTemp.ID == 0)
            {
                continue;
            }
            tList.Add(tDatasTemp);

            // Example: with reward level 3 and expedition level 5, ID 4 sets the flag. After that
            // the check short-circuits for the remaining rows.
            if (mHasReward == false && tDatasTemp.ID > Player.LocalPlayer.Property.ExpeditionRewardLevel.Value
                && tDatasTemp.ID <= Player.LocalPlayer.Property.ExpeditionLevel.Value)
            {
                mHasReward = true;
            }
        }

        mListNum = tList.Count;
        mEndIndex = mListNum - 1;
        // Example: 20 rows give mEndIndex 19 and mEndIndexRegin 17, so an mIndex from 17 to 19
        // counts as near the end.
        mEndIndexRegin = mListNum - mOffsetNum;

        PanelOptimise.Begin<ExpeditionCompleteData>(tList, _OnRefreshCallback,
             3, "1", 0f, null, null, null, true);
        if (mIndex >= 0)
        {
            // The first row scrolls to the top and, 0.03 s later, pins the content to a fixed y.
            // The opposite pending Invoke is cancelled so that only one pinning call runs.
            if (mIndex == 0)
            {
                PanelOptimise.ForceScroll(mIndex);
                this.CancelInvoke("OnSetPanelOptimiseGcPosForEndIndex");
                this.Invoke("OnSetPanelOptimiseGcPosForBeginIndex", 0.03f);
            }
            else if (mIndex < mOffsetNum)
            {
                // With mOffsetNum at 3, indices 1 and 2 also scroll to the top, but without the
                // delayed pin.
                PanelOptimise.ForceScroll(0);
            }
            else if (mIndex >= mEndIndexRegin)
            {
                PanelOptimise.ForceScroll(mEndIndex);
                this.CancelInvoke("OnSetPanelOptimiseGcPosForBeginIndex");
                this.Invoke("OnSetPanelOptimiseGcPosForEndIndex", 0.03f);
            }
            else
            {
                // Example: mIndex 7 scrolls to row 5.
                int tIndex = mIndex - 2;
                PanelOptimise.ForceScroll(tIndex);
            }
        }
        else
        {
            PanelOptimise.ForceScroll(0);
        }

        LblBtnGet.text = UICommon.GetTextName(75017);//领取
        // Assigning onClick replaces the earlier handler, so repeated Refresh calls do not stack
        // clicks.
        UIEventListener.Get(BtnGet.gameObject).onClick = OnBtnGetClick;
    }

    private void OnSetPanelOptimiseGcPosForBeginIndex()
    {
        PanelOptimise.Gc.transform.localPosition = new Vector3(PanelOptimise.Gc.transform.localPosition.x, 155.5f, PanelOptimise.Gc.transform.localPosition.z);
    }

    private void OnSetPanelOptimiseGcPosForEndIndex()
    {
        PanelOptimise.Gc.transform.localPosition = new Vector3(PanelOptimise.Gc.transform.localPosition.x, 9629, PanelOptimise.Gc.transform.localPosition.z);
    }

    private void OnBtnGetClick(GameObject go)
    {
        if (mHasReward)
        {
            // Only the request is sent. The rows update once ExpeditionRewardLevel changes and the
            // attached callback runs Refresh.
            PlayerClientCellInvoker.GainExpditionLevelReward(Player.LocalPlayer);
        }
        else
        {
            UICommon.ShowMessage(UICommon.GetTextName(90021260));//没有可领奖励
        }
    }

    private void _OnRefreshCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        ExpeditionPassLevelTemplateView tView = go.GetComponent<ExpeditionPassLevelTemplateView>();
        ExpeditionCompleteData tData = (ExpeditionCompleteData)dataElement;
        
        // Example: with reward level 3 and expedition level 5, IDs 1 to 3 get the first sprite,
        // IDs 4 and 5 get the second, and ID 6 and above hide the icon.
        if (tData.ID <= Player.LocalPlayer.Property.ExpeditionRewardLevel.Value)
        {
            tView.StateIcon.gameObject.SetActive(true);
            tView.StateIcon.spriteName = "YiLingQu";
        }
        else if (tData.ID > Player.LocalPlayer.Property.ExpeditionRewardLevel.Value
            && tData.ID <= Player.LocalPlayer.Property.ExpeditionLevel.Value)
        {
            tView.StateIcon.gameObject.SetActive(true);
            tView.StateIcon.spriteName = "KeLingQu";
        }
        else
        {
            tView.StateIcon.gameObject.SetActive(false);
        }
        tView.LblLevel.text = tData.ID.ToString();
        tView.LblBoxDesc.text = UICommon.GetTextName(90021140);//通关奖励
        tView.LblBoxRewardValue.text = tData.RewardNum.ToString();
        tView.BoxRewardTable.repositionNow = true;
        tView.LblLevelRewardDesc.text = UICommon.GetTextName(90021150);//如通过下一级再获得
        tView.LblLevelRewardValue.text = tData.UpgradeReward.ToString();
        tView.UpLevelRewardTable.repositionNow = true;
        // Only these two reward types set the icon and gradient. Any other type keeps the icon and
        // colours the row already had.
        ResValueType tType = (ResValueType)tData.RewardType;
        if (tType == ResValueType.RES_VALUE_YUANBAO)
        {
            tView.BoxRewardTypeIcon.spriteName = "ZuanShi";
            tView.LblBoxRewardValue.gradientTop = Color.white;
            tView.LblBoxRewardValue.gradientBottom = UICommon.GetColorByNum(0, 156, 255);
        }
        else if (tType == ResValueType.RES_VALUE_JINBI)
        {
            tView.BoxRewardTypeIcon.spriteName = "JinBi";
            tView.LblBoxRewardValue.gradientTop = UICommon.GetColorByNum(255, 250, 165);
            tView.LblBoxRewardValue.gradientBottom = UICommon.GetColorByNum(255, 190, 65);
        }
        tView.BoxRewardTypeIcon.MakePixelPerfect();

        tView.UpLevelRewardTypeIcon.spriteName = "ZuanShi";
        // Only the row whose list position equals mIndex is highlighted.
        if (index == mIndex && mIndex != -1)
        {
            tView.SelectStateContainer.SetActive(true);
        }
        else
        {
            tView.SelectStateContainer.SetActive(false);
        }
    }
    #endregion

    #region 回调
    private bool CheckEnable()
    {
        // The this != null test uses Unity's overloaded comparison, so a destroyed component
        // counts as null and the callback does nothing.
        return this != null && this.gameObject != null && this.gameObject.activeSelf == true;
    }

    private ViAsynCallback<ViReceiveDataNode, object> _RewardLevelCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private void _OnRewardLevelCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (CheckEnable())
        {
            Refresh();
        }
    }
    #endregion
}
