/*
 * Level-up popup for the bank: SetData fills it with the new level's exp bar and money and the old
 * level's money, then stores a callback that OnHide invokes with null before hiding the panel.
 * UIBankComp uses that callback to show queued reward popups only after this popup closes.
 */
using UnityEngine;

public class UIBankLevelUP : MonoBehaviour
{
    public UISlider sliderlevel;                            //银庄等级标签
    public UILabel lblExpTips;                              //经验条数值标签
    public UILabel lblOldLevel;
    public UILabel lblNewLevel;
    public UILabel lblOldValues;
    public UILabel lblNewvalues;

    private UIEventListener.VoidDelegate CloseBack;

    public GameObject lblClose;

    public void SetData(int oldlevel, int newlevel, UIEventListener.VoidDelegate OnCloseBack)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[14], 150, 1f);

        BankLevel BankLevelItem = UIDataMgr.Ins.BankBusiness.GetBankLev(newlevel);
        // With no row for the new level it returns before storing the callback or wiring the close
        // button.
        if (BankLevelItem == null)
            return;

        sliderlevel.value = Player.LocalPlayer.Property.BankCurrentLevelExp.Value * 1f / BankLevelItem.Exp;
        lblExpTips.text = Player.LocalPlayer.Property.BankCurrentLevelExp.Value + "/" + BankLevelItem.Exp;

        lblOldLevel.text = string.Format(UICommon.GetTextName(15780), oldlevel.ToString());
        lblNewLevel.text = string.Format(UICommon.GetTextName(15780), newlevel.ToString());

        lblNewvalues.text = BankLevelItem.Money.ToString();

        BankLevelItem = UIDataMgr.Ins.BankBusiness.GetBankLev(oldlevel);
        lblOldValues.text = BankLevelItem.Money.ToString();

        CloseBack = OnCloseBack;

        UIEventListener.Get(lblClose).onClick = OnHide;
    }

    void OnHide(GameObject go)
    { 
        if (CloseBack != null)
            CloseBack(null); 

        gameObject.SetActive(false);
    }
}
