/*
 * Drives the wing level-up page. RefreshView looks up the level-up row for the wing's current
 * level and the hero's DefinitionType, caches it in mWingLevelUpData, and shows either the
 * max-level container or the cost, button text and material slots. On a full pass,
 * RefreshBtnEffect fills up to three material slots and lights BtnEffect only when materials and
 * JinBi both cover the cost. The click handler rechecks gold and then materials before sending the
 * level-up request for mReceiveData's TemplateId. Hide clears the cached row, so clicks do nothing
 * until RefreshView runs again.
 */
using UnityEngine;

public class HeroWingUpLevelComp : HeroWingBaseComp
{
    public UISlider ProcessSlider;
    public UILabel LblProcessSlider;

    public UILabel LblLevelPrompt;
    public UIButton BtnUpLevel;
    public UILabel LblBtnUpLevel;
    public UILabel LblCost;
    public UITable CostContainerTable;

    public GameObject MaxLevelContainer;
    public GameObject UpLevelContainer;

    public UILabel LblMaxLevel;

    /// <summary>
    /// Row for the current wing level, replaced by each RefreshView and cleared by Hide. While
    /// null, the click handler returns at once and the property view skips its stat values.
    /// </summary>
    private WingLevelUpData mWingLevelUpData;

    protected override void AddEventListeners()
    {
        base.AddEventListeners();
        UIEventListener.Get(BtnUpLevel.gameObject).onClick = OnBtnUpLevelClick;
    }

    private void OnBtnUpLevelClick(GameObject go)
    {
        if(mWingLevelUpData == null)
        {
            return;
        }
        // Gold is checked before materials, so a player short on both sees the gold prompt. Its
        // confirm callback switches this window to the bank child unless the bank is already open.
        if (mWingLevelUpData.GoldNum > Player.LocalPlayer.JinBi)
        {
            UICommon.ShowMessageBox(UICommon.GetTextName(77130), delegate
            {
                SoundManager.Instance.PlayButtonClickSound();
                if (AllWndInstance.Instance.BankController.IsOpen())
                {
                    return;
                }
                AllWndInstance.Instance.HeroWingWnd.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
            });
            return;
        }
        if (IsEnoughForMaterialNumAll() == true)
        {
            SetButtonState(false);
            IsNeedUpgradeEffect = true;
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
            PlayerClientCellInvoker.HeroLevelUpWing(Player.LocalPlayer, mReceiveData.TemplateId.Value);
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(90110340));
        }
    }

    protected override void RefreshView()
    {
        base.RefreshView();
        mWingLevelUpData = ReHeroHelper.GetWingLevelUpData(mReceiveData.Wing.WingLevel.Value, UIHeroWingWnd.mHeroStruct.DefinitionType);
        // With no row for this level, the method returns before touching any widget, so the page
        // keeps whatever it showed before.
        if(mWingLevelUpData == null)
        {
            return;
        }
        int maxLevel = ReHeroHelper.GetWingLevelUpMaxLevel(UIHeroWingWnd.mHeroStruct.DefinitionType);
        if(mReceiveData.Wing.WingLevel.Value >= maxLevel)
        {
            MaxLevelContainer.SetActive(true);
            UpLevelContainer.SetActive(false);
            BtnEffect.SetActive(false);
        }
        else
        {
            MaxLevelContainer.SetActive(false);
            UpLevelContainer.SetActive(true);

            LblCost.text = UICommon.GetFormateNumStr(mWingLevelUpData.GoldNum);
            CostContainerTable.repositionNow = true;

            LblBtnUpLevel.text = UICommon.GetTextName(90110140);

            RefreshBtnEffect();
        }

        // The 1.0f factor forces float division. Level 7 of max 20 gives 0.35 and the label reads
        // 7/20, while a level above the max, say 25 of 20, is clamped to a full slider.
        float percent = 1.0f * mReceiveData.Wing.WingLevel.Value / maxLevel;
        percent = Mathf.Min(percent, 1.0f);
        ProcessSlider.value = percent;
        LblProcessSlider.text = mReceiveData.Wing.WingLevel.Value.ToString() + "/" + maxLevel.ToString();

        LblMaxLevel.text = UICommon.GetTextName(90110370);
    }

    void RefreshBtnEffect()
    {
        // While IsRefreshMaterial is false, this call only sets it and returns, leaving the slots
        // and BtnEffect as they were; the next call does the full rebuild.
        if (IsRefreshMaterial == false)
        {
            IsRefreshMaterial = true;
            return;
        }
        // mIdList and mNumList are refilled together, so each index pairs an item ID with its
        // count, and an ID of 0 marks an unused slot. With only ItemID2 set, slotCount is 1,
        // container 0 shows item 2, and containers 1 and 2 are hidden. MaterialContainers must
        // hold at least three entries.
        mNumList.Clear();
        mIdList.Clear();
        if (mWingLevelUpData != null)
        {
            int slotCount = 0;
            if (mWingLevelUpData.ItemID1 != 0)
            {
                slotCount++;
                mIdList.Add(mWingLevelUpData.ItemID1);
                mNumList.Add(mWingLevelUpData.ItemNum1);
            }
            if (mWingLevelUpData.ItemID2 != 0)
            {
                slotCount++;
                mIdList.Add(mWingLevelUpData.ItemID2);
                mNumList.Add(mWingLevelUpData.ItemNum2);
            }
            if (mWingLevelUpData.ItemID3 != 0)
            {
                slotCount++;
                mIdList.Add(mWingLevelUpData.ItemID3);
                mNumList.Add(mWingLevelUpData.ItemNum3);
            }

            int index = 0;
            for (; index < slotCount; ++index)
            {
                GameObject container = MaterialContainers[index];
                container.SetActive(true);
                SetMaterial(container, mIdList[index], mNumList[index], OnMaterialClick);
            }
            if(slotCount > 0)
            {
                MaterialContainersGrid.repositionNow = true;
            }
            for (int i = index; i < 3; ++i)
            {
                MaterialContainers[i].SetActive(false);
            }
        }

        if (mWingLevelUpData != null && IsEnoughForMaterialNumAll() == true
            && mWingLevelUpData.GoldNum <= Player.LocalPlayer.JinBi)
        {
            BtnEffect.SetActive(true);
        }
        else
        {
            BtnEffect.SetActive(false);
        }
    }

    public override void Hide()
    {
        base.Hide();
        mWingLevelUpData = null;
    }

    /// <summary>
    /// Left empty so the base material refresh does not run on this page; here the material slots
    /// are filled by RefreshBtnEffect, called from RefreshView.
    /// </summary>
    public override void RefreshMaterialView()
    {
    }

    protected override void RefreshPropertyView()
    {
        // Does not call the base version. The five name and value labels are filled in a fixed
        // order, text 90110230 paired with MaxHP first, the same order the success panel uses. The
        // titles below are set even when no row is cached.
        if (mWingLevelUpData != null)
        {
            string lvNameStr = UICommon.GetTextName(90110230);
            string atkNameStr = UICommon.GetTextName(90110240);
            string magNameStr = UICommon.GetTextName(90110250);
            string deflNameStr = UICommon.GetTextName(90110260);
            string deftNameStr = UICommon.GetTextName(90110270);

            LblPropertyNames[0].text = lvNameStr;
            LblPropertyNames[1].text = atkNameStr;
            LblPropertyNames[2].text = magNameStr;
            LblPropertyNames[3].text = deflNameStr;
            LblPropertyNames[4].text = deftNameStr;

            LblPropertyValues[0].text = "+" + mWingLevelUpData.MaxHP;
            LblPropertyValues[1].text = "+" + mWingLevelUpData.PhyAttack.ToString();
            LblPropertyValues[2].text = "+" + mWingLevelUpData.MagAttack.ToString();
            LblPropertyValues[3].text = "+" + mWingLevelUpData.PhyDefence.ToString();
            LblPropertyValues[4].text = "+" + mWingLevelUpData.MagDefence.ToString();
        }

        LblPropertyTitle.text = UICommon.GetTextName(90110160);

        LblLevelPrompt.text = UICommon.GetTextName(90110170);
    }
}
