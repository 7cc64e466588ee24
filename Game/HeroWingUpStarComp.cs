/*
 * Drives the wing star-up page with the same flow as the level-up page, but reads the inherited
 * mWingStarUpData row. RefreshView shows the max-star container once the wing's star count reaches
 * the hero's max, otherwise the gold cost and button text, and then paints the star icons.
 * RefreshMaterialView lets the base refresh run before deciding whether BtnEffect is lit. The
 * click handler checks gold, then materials, before sending the star-up request.
 */
using System;
using UnityEngine;

public class HeroWingUpStarComp : HeroWingBaseComp
{
    public UILabel LblStarPrompt;
    public UISprite[] StarIcons;

    public UIButton BtnUpStar;
    public UILabel LblBtnUpStar;
    public UILabel LblCost;
    public UITable CostContainerTable;

    public GameObject MaxLevelContainer;
    public GameObject UpStarContainer;

    public UILabel LblMaxLevel;

    protected override void AddEventListeners()
    {
        base.AddEventListeners();
        UIEventListener.Get(BtnUpStar.gameObject).onClick = OnBtnUpStarClick;
    }

    private void OnBtnUpStarClick(GameObject go)
    {
        if(mWingStarUpData == null)
        {
            return;
        }
        if (mWingStarUpData.GoldNum > Player.LocalPlayer.JinBi)
        {
            UICommon.ShowMessageBox(UICommon.GetTextName(77130), delegate
            {
                SoundManager.Instance.PlayButtonClickSound();
                if (AllWndInstance.Instance.BankController.IsOpen())
                {
                    return;
                }
                // Unlike the level page, the bank is opened through ReHeroMainIns rather than
                // HeroWingWnd.
                AllWndInstance.Instance.ReHeroMainIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
            });
            return;
        }
        if (IsEnoughForMaterialNumAll() == true)
        {
            SetButtonState(false);
            IsNeedUpgradeEffect = true;
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
            PlayerClientCellInvoker.HeroStarUpWing(Player.LocalPlayer, mReceiveData.TemplateId.Value);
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
        int maxStar = ReHeroHelper.GetWingStarUpMaxLevel(UIHeroWingWnd.mHeroStruct.DefinitionType);
        if(maxStar <= mReceiveData.Wing.WingStar.Value)
        {
            MaxLevelContainer.SetActive(true);
            UpStarContainer.SetActive(false);
        }
        else
        {
            MaxLevelContainer.SetActive(false);
            UpStarContainer.SetActive(true);

            LblCost.text = UICommon.GetFormateNumStr(mWingStarUpData.GoldNum);
            CostContainerTable.repositionNow = true;

            LblBtnUpStar.text = UICommon.GetTextName(90110130);
        }

        // The first min(StarNum, icon count) icons take the sprite chosen by PreviewID, and the
        // rest take the fallback sprite. With five icons, StarNum 3 and PreviewID 2, three icons
        // get LanXing and two get HuiXing; a StarNum above the icon count is capped at that count.
        int starNum = StarIcons.Length;
        int upNum = Math.Min(mWingStarUpData.StarNum, starNum);
        int index = 0;
        string starIconName = GetStarIconNameByPreviewID(mWingStarUpData.PreviewID);
        for (; index < upNum; ++index)
        {
            StarIcons[index].spriteName = starIconName;
        }
        for (int i = index; i < starNum; ++i)
        {
            StarIcons[i].spriteName = "HuiXing";
        }


        LblMaxLevel.text = UICommon.GetTextName(90110360);
    }

    public override void RefreshMaterialView()
    {
        base.RefreshMaterialView();

        // Runs after the base refresh. The effect lights only when materials and JinBi both cover
        // the star-up cost.
        if (IsEnoughForMaterialNumAll() == true
            && mWingStarUpData.GoldNum <= Player.LocalPlayer.JinBi)
        {
            BtnEffect.SetActive(true);
        }
        else
        {
            BtnEffect.SetActive(false);
        }
    }

    string GetStarIconNameByPreviewID(int id)
    {
        // PreviewID 1 to 5 each pick their own sprite; any other ID falls back to the sprite used
        // for unfilled stars.
        if (id == 1)
        {
            return "LvXing";
        }
        else if (id == 2)
        {
            return "LanXing";
        }
        else if (id == 3)
        {
            return "ZiXing";
        }
        else if (id == 4)
        {
            return "ChengXing";
        }
        else if(id == 5)
        {
            return "HongXing";
        }
        return "HuiXing";
    }

    protected override void RefreshPropertyView()
    {
        base.RefreshPropertyView();
        LblPropertyTitle.text = UICommon.GetTextName(90110110);

        LblStarPrompt.text = UICommon.GetTextName(90110120);
    }
}
