/*
 * Popup that explains hero awakening. AddReference sets the title and builds a tip from the StarUp
 * record for the awakening star count, hiding the tip when no record exists. SetData writes the
 * description in light brown or grey depending on whether awakening is active, and both the back
 * button and the shade destroy the window.
 */
using UnityEngine;
using HayUtil;

public class UIHeroWakeUpComponent : BaseSubPanelComp
{
    public GameObject backBtn;
    public GameObject shader;

    public UILabel title;
    public UILabel content;
    public UILabel tip;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        title.text = _GetTextName(90300380);

        StarUp data = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(ConstValue.HeroAwakeStarNum.Value);

        if (data != null)
        {
            tip.gameObject.SetActive(true);
            // The format text receives two colour strings followed by the record's note.
            tip.text = string.Format(_GetTextName(90300370), UICommon.DeepBrownStr, UICommon.RedStr, data.Note);
        }
        else
        {
            tip.gameObject.SetActive(false);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
        // A click on the shade closes the popup just like the back button.
        UIEventListener.Get(shader).onClick = _BackBtnOnClick;
    }

    public override void RemoveEventListener()
    {        
        base.RemoveEventListener();
    }

    void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UIHeroWakeUp, true);
    }

    public void SetData(ReHero data,bool active)
    {
        content.text = (active ? UICommon.LightBrownStr : UICommon.GreyStr) + _GetTextName(data.Hero.HeroAwakeDescribe) + "[-]";
    }
}
