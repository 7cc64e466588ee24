/*
 * Shows a rule panel whose title and body come from TitleName and Text, which the owning window
 * fills before AddReference runs. The close button and the background mask both play a close sound
 * and step the parent controller back.
 */
using UnityEngine;

public class UIRuleDescriptionComp : BaseSubPanelComp
{
    [HideInInspector]
    public string TitleName;
    [HideInInspector]
    public string Text;

    public GameObject Mask;
    public UIScrollView ScrollView;
    public UILabel LblDesc;
    public GameObject BtnClose;
    public UILabel LblTitle;

    public override void AddReference()
    {
        base.AddReference();
        LblTitle.text = TitleName;
        LblDesc.text = Text;
        UIEventListener.Get(BtnClose).onClick = OnBtnCloseClick;
        UIEventListener.Get(Mask).onClick = OnBtnCloseClick;
    }

    private void OnBtnCloseClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        Controller.GetParent().Back();
    }
}
