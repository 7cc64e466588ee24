/*
 * Hosts two tabs: the LingZangBag treasure list and the FriendBox list. AddReference builds the
 * top title and sets up both children, which start hidden. Show opens the bag, and each tab
 * handler shows one child and hides the other. RefreshFriendBox and RefreshSingleBox pass data
 * updates to FriendBox only while it is active. A red point callback is attached in
 * AddEventListener and ended in RemoveEventListener.
 */
using System;
using UnityEngine;
using HayUtil;

[System.Serializable]
public class ReLingZangCpt : BaseSubPanelComp
{
    public GameObject _tab1;
    public GameObject _tab2;
    public LingZangBag _bagCpt;
    public FriendBox _friendBox;
    /// <summary>
    /// Subscription handle; End in RemoveEventListener detaches it.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> RedPointListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    public override void AddReference()
    {
        base.AddReference();
        UICommon.LoadTopTitle(this.transform, ETopType.E_Diamond_Gold, "LingZang", OnClickExit, null);
        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        Player.LocalPlayer.Property.ServerRedPoint.CallbackList.Attach(RedPointListCallback, OnRedPointBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        RedPointListCallback.End();
    }
    void OnRedPointBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        CornerMaskManager.Instance.SetTargetActive();
    }
    public override void Show()
    {
        base.Show();
        FillContent();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// This panel calls AddReference on its children itself; both stay hidden until a tab is shown.
    /// </summary>
    void Init()
    {
        _bagCpt.AddReference();
        _bagCpt.Hide();

        _friendBox.AddReference();
        _friendBox.Hide();
        UIEventListener.Get(_tab1).onClick = OnClickTab1;
        UIEventListener.Get(_tab2).onClick = OnClickTab2;

        SetLab(_tab1, _GetTextName((int)E_TEXTID.eTextId15646));
        SetLab(_tab2, _GetTextName((int)E_TEXTID.eTextId15647));
    }

    public void RefreshFriendBox()
    {
        if (_friendBox.gameObject.activeSelf)
        {
            _friendBox.FillContent();
        }
    }

    public void RefreshSingleBox()
    {
        if (_friendBox.gameObject.activeSelf)
        {
            _friendBox.RefreshSingleBox();
        }
    }

    /// <summary>
    /// Each tab has an unselected and a selected label, given the same text with matching styles.
    /// </summary>
    void SetLab(GameObject go,string str)
    {
        UILabel lab = this.GetElement<UILabel>(go, "Background/Label");
        lab.text = str;
        UICommon.SetLabEffectByType(lab, LabType.UnSelectTab);

        lab = this.GetElement<UILabel>(go, "Checkmark/Label");
        lab.text = str;
        UICommon.SetLabEffectByType(lab, LabType.SelectTab);

    }

    void FillContent()
    {
        _bagCpt.Show();
    }

    void OnClickExit(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _ClientClose();
        _GetController().GetParent().Back();
        HayUtil.Debug.Log("OnClickExit");
    }

    void OnClickTab1(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        _bagCpt.Show();
        _friendBox.Hide();
    }

    void OnClickTab2(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        _bagCpt.Hide();
        _friendBox.Show();
    }

    /// <summary>
    /// Sets the toggle states as well as the children, so the tab bar matches when the friend tab
    /// opens without a click.
    /// </summary>
    public void SelectTab2()
    {
        _tab1.GetComponent<UIToggle>().Set(false);
        _tab2.GetComponent<UIToggle>().Set(true);
        _bagCpt.Hide();
        _friendBox.Show();
    }
}
