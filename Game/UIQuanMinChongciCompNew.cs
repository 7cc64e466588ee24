/*
 * Shows the single reward of the step-40 entry of festival entry 9, plus a claim button.
 * AddReference wires the close and claim clicks, records the current TYPE_GLOBAL_LEVEL control
 * flag in PreFlag, and calls Init. Init lays out the reward icons and lights or greys the button
 * according to HadReward. AddEventListener watches the control list. Once the flag differs from
 * PreFlag, the panel closes, the main window's button group refreshes, and the show-reward window
 * opens with result.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

public class UIQuanMinChongciCompNew : BaseSubPanelComp
{
    public GameObject goClose;
    public GameObject getRewardBtn;
    public UIGrid gc;
    public GameObject EffectAnNiu;
    public GameObject EffectFirstItem;
    /// <summary>
    /// Passed unchanged to the show-reward window when the claim is seen to have gone through.
    /// </summary>
    public RewardProperty result;

    /// <summary>
    /// Snapshot taken in AddReference. A later flag value that differs from it is treated as proof
    /// that the claim succeeded.
    /// </summary>
    int PreFlag = -1;

    /// <summary>
    /// Set on every click, even when HadReward is false, so at most the first click on this
    /// instance can send a claim.
    /// </summary>
    bool bHadReward;

    private ViAsynCallback<ViReceiveDataNode, object> listCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    public override void AddReference()
    {
        base.AddReference();

        UIEventListener.Get(goClose).onClick = OnClose;
        // Clicking the background closes the panel just as the close button does.
        UIEventListener.Get(transform.Find("BackGround").gameObject).onClick = OnClose;

        UIEventListener.Get(getRewardBtn).onClick = OnGet;

        PreFlag = (int)Player.LocalPlayer.GetControlProperty(ControlType.TYPE_GLOBAL_LEVEL).Flag;
        Init();
    }
    /// <summary>
    /// Fires on any control-list change, but acts only when the global-level flag has moved away
    /// from PreFlag.
    /// </summary>
    private void OnControllListCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (PreFlag != Player.LocalPlayer.GetControlProperty(ControlType.TYPE_GLOBAL_LEVEL).Flag)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_QuanMinChongCi, true);
            AllWndInstance.Instance.MainWndInstance.Comp.RefreshLessMoreButtonGroup();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
            AllWndInstance.Instance.ShowRewardWndInstance.Comp.SetData(result);
        }
    }
    public override void Show()
    {
        base.Show();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(listCallback, OnControllListCallback);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        listCallback.End();
    }

    public void Init()
    {
        // Returns early and leaves the panel untouched when festival entry 9 or its step 40 is
        // missing from the data.
        FestivalData data = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList.Find(a => a.ID == 9);
        if (data == null) return;
        Steps _step = data.Steps.Find(a => a.Step == 40);
        if (_step == null) return;
        List<Item> rewards = GetRewardByRewardID(_step.RewardID);
        if (rewards != null)
        {
            for (int i = 0; i < gc.transform.childCount; i++)
            {
                _GetController().RemoveItemFromWnd(gc.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < rewards.Count; i++)
            {
                GameObject item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(rewards[i]), Vector3.one * 0.7f,
                    new Vector3(i * 60, 0, 0), gc.transform, 0, 0, false, String.Empty, String.Empty, string.Empty, rewards[i].Type == 106 ? "1" : rewards[i].Num.ToString());

                if (rewards[i].Type == 106)
                {
                    UIEventListener.Get(item).onClick = _EquipInfoOnClick;
                }
                else
                {
                    UIEventListener.Get(item).onClick = _ItemInfoOnClick;
                }
                item.transform.localPosition = new Vector3(i * 80, item.transform.localPosition.y, item.transform.localPosition.z);
            }
            // Asks the grid to lay out its children again after the icons have been replaced.
            gc.repositionNow = true;
        }


        // The button sprite, label style and glow effect all follow HadReward. Init runs only from
        // AddReference, so the look is not refreshed while the panel stays open.
        if (HadReward())
        {
            UICommon.SetButtonSpr(getRewardBtn, "ChongZhiAnNiu");
            UILabel lbl = getRewardBtn.transform.Find("label").GetComponent<UILabel>();
            UICommon.SetLabelEffectNewVer(lbl, LabType.ButtonNoramlLabelGradient);
            EffectAnNiu.SetActive(true);
        }
        else
        {
            UICommon.SetButtonSpr(getRewardBtn, "ChongZhiAnNiu_Hui");
            UILabel lbl = getRewardBtn.transform.Find("label").GetComponent<UILabel>();
            UICommon.SetLabelEffectNewVer(lbl, LabType.GreyLabelGradient);
            EffectAnNiu.SetActive(false);
        }
    }

    public List<Item> GetRewardByRewardID(int RewardId)   //根据ID获取物品
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
        }
        return null;
    }

    /// <summary>
    /// True only at player level 40 or higher while the control flag is still 0; a flag of 0
    /// appears to mean not yet claimed.
    /// </summary>
    private bool HadReward()
    {
        return Player.LocalPlayer.Property.Level.Value >= 40 && Player.LocalPlayer.GetControlProperty(ControlType.TYPE_GLOBAL_LEVEL).Flag == 0;
    }

    void OnGet(GameObject go)    //领取奖励
    {
        if (HadReward()&&!bHadReward)
        {
            // Sends reward ID 0. The response is detected through OnControllListCallback, not
            // through a return value.
            PlayerClientCellInvoker.GainGlobalLevelReward(Player.LocalPlayer, 0);
        }
        bHadReward = true;
    }

    private void _EquipInfoOnClick(GameObject go)
    {
        
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData utd = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(utd, go.transform);
    }

    void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_QuanMinChongCi, true);
    }
}
