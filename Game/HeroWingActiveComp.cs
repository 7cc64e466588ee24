/*
 * Handles the wing activation panel. After the base class rebuilds the material list, it shows the
 * button effect only when the player has enough of every material. Its button then either sends
 * the star-up request for the hero held by UIHeroWingWnd, or plays a click sound and reports that
 * materials are missing.
 */
using System;
using UnityEngine;


/// <summary>
/// 穿戴面板翅膀激活脚本
/// </summary>
public class HeroWingActiveComp : HeroWingBaseComp
{
    public UILabel LblPropmt;
    public UIButton BtnActive;
    public UILabel LblBtnActive;

    #region Override Methods
    protected override void AddEventListeners()
    {
        base.AddEventListeners();
        // Assigning onClick rather than adding to it means calling this on every Show still leaves
        // a single handler.
        UIEventListener.Get(BtnActive.gameObject).onClick = OnBtnActiveClick;
    }
    #endregion

    public override void RefreshMaterialView()
    {
        base.RefreshMaterialView();
        LblBtnActive.text = UICommon.GetTextName(15682);
        BtnEffect.SetActive(IsEnoughForMaterialNumAll());
    }


    #region UI Events
    private void OnBtnActiveClick(GameObject go)
    {
        if (IsEnoughForMaterialNumAll())
        {
            // Greys out and blocks the button so the request cannot be sent twice; the next Show
            // re-enables it through SetButtonState(true).
            SetButtonState(false);
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
            
            //调用客户端控制器触发升星操作
            PlayerClientCellInvoker.HeroStarUpWing(Player.LocalPlayer, UIHeroWingWnd.mHeroStruct.ID);
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(90110340));
        }
    }
    #endregion

    #region UI(Action)Methods
    protected override void RefreshPropertyView()
    {
        base.RefreshPropertyView();
        LblPropertyTitle.text = UICommon.GetTextName(90110220);
        LblPropmt.text = UICommon.GetTextName(90110280);
    }
    #endregion 
}
