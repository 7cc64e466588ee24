/*
 * Sub-panel that shows the honour avatar record held by MasterShowMgr.Ins.Info: its name, level,
 * power and first reward item, plus a claim button. Show swaps the main camera for a scene camera
 * movie, hides background rendering and deactivates characters; Hide restores each of these.
 * AddReference fills the labels and sets the button from the local player's control property.
 * AddEventListener attaches a control-list callback that keeps the button current until
 * RemoveEventListener ends it. The back button fades the cover in, then fades it out and closes
 * half a second later.
 */
using UnityEngine;

public class UIMasterShowComponent : BaseSubPanelComp
{
#pragma warning disable 0649
    public GameObject    backBtn;
    public UILabel levelValue;
    public UILabel level;
    public UILabel playerName;
    public UILabel force;
    public UILabel forceValue;
    public UILabel label;
    public Transform     root;
    public GameObject getBtn;
    public GameObject headName;
    public UILabel headNameLab;
#pragma warning restore 0649
    /// <summary>
    /// Read once in AddReference; later changes to MasterShowMgr's info are not picked up.
    /// </summary>
    ZhuZaiZhengHonourAvatarInfo _info;
    /// <summary>
    /// True when the honour-avatar control's UseCount is above zero; this sets both the button's
    /// look and what a click does.
    /// </summary>
    bool _get;
    void Update()
    { }

    public override void Show()
    {
        base.Show(); 
        // Fades the cover out so the scene shows; this does nothing when the cover window is
        // closed.
        _FadeOut();
        cMainCameraManager.Instance.DeactiveMainCamera();
        cMainCameraManager.Instance.PlaySceneCameraMovie(MasterShowMgr.Show, false, 0f, false, true);
        BackgroundRenderManager.HidenState = true;
        // Hide reactivates every character in cCharacterManager.All at that time.
        for (int i = 0; i < cCharacterManager.All.Count; i++)
        {
            cCharacterManager.All[i].Deactived();
        }
    }

    public override void Hide()
    {
        base.Hide();
        // Undoes each step of Show: camera movie, main camera, background, characters.
        cMainCameraManager.Instance.StopSceneCameraMovie();
        cMainCameraManager.Instance.ActiveMainCamera();
        BackgroundRenderManager.HidenState = false;
        for (int i = 0; i < cCharacterManager.All.Count; i++)
        {
            cCharacterManager.All[i].Actived_Command();
        }
    }

    public override void AddReference()
    { 
        base.AddReference();
        level.text = _GetTextName(76019);
        force.text = _GetTextName(76006);
        label.text = _GetTextName(77236);
        _info = MasterShowMgr.Ins.Info;
        // When ShowID is 0, the name and both values come from fixed text entries rather than from
        // _info.
        if (_info.ShowID == 0)
        {
            playerName.text = _GetTextName(77233);
            levelValue.text = _GetTextName(75041);
            forceValue.text = _GetTextName(75041);
        }
        else
        {
            playerName.text = _info.PlayerName;
            levelValue.text = _info.PlayerLevel.ToString();
            forceValue.text = _info.Power.ToString();
        }
        // Puts each value just right of its caption: x = caption x + caption width, e.g. caption x
        // 10 and width 60 give x 70; y is kept and z set to 0.
        levelValue.transform.localPosition = new Vector3(level.transform.localPosition.x + level.width, levelValue.transform.localPosition.y, 0.0f);
        forceValue.transform.localPosition = new Vector3(force.transform.localPosition.x + force.width, forceValue.transform.localPosition.y, 0.0f);
        // Only the first reward item is shown, at scale 0.72 with its count as text; a missing
        // reward or empty item list shows nothing.
        RewardData rd = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find(r => r.ID == _info.ShowReward);
        if (rd != null && rd.Items.Count >= 1)
        {
            GameObject item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(rd.Items[0]),
                Vector3.one * 0.72f, Vector3.zero, root,
                0, 0, false, string.Empty, string.Empty, string.Empty, rd.Items[0].Num.ToString());
            UIEventListener.Get(item).onClick = _ItemInfoOnClick;
        }

        _get = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ZHUZAIZHENGBA_HONOURAVATAR).UseCount > 0;
        _SetGetBtnState();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(getBtn).onClick = _GetBtnOnClick;
        // Each control-list change reruns the same UseCount check as AddReference.
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(_ControlListCallback, _OnControlListCallBack);
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ControlListCallback.End();
    }
    ViAsynCallback<ViReceiveDataNode, object> _ControlListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    void _OnControlListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _get = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ZHUZAIZHENGBA_HONOURAVATAR).UseCount > 0;
        _SetGetBtnState();
    }
    void _BackBtnOnClick(GameObject go)
    {
        _FadeIn();
        // Both methods are called by name, so renaming them stops the delayed calls; the 0.5 s
        // delay matches the 0.5 given to FlowInStart.
        base.Invoke("_FadeOut", 0.5f);
        base.Invoke("_Close", 0.5f);
    }

    void _Close()
    {
        _GetController().GetParent().Back();
    }

    void _FadeIn()
    {
        if (AllWndInstance.Instance.CoverInstance.IsOpen())
        {
            AllWndInstance.Instance.CoverInstance.HudComp.FlowInStart(0.5f, 0);
        }
    }

    void _FadeOut()
    {
        if (AllWndInstance.Instance.CoverInstance.IsOpen())
        {
            AllWndInstance.Instance.CoverInstance.HudComp.FlowOutStart(0.5f, 0);
        }
    }

    void _SetGetBtnState()
    {
        // Children are found by the names "Label" and "Background" on each call.
        UILabel lab = getBtn.transform.Find("Label").GetComponent<UILabel>();
        UISprite sp = getBtn.transform.Find("Background").GetComponent<UISprite>();
        if (_get)
        {
            lab.text = _GetTextName(77234);
            UICommon.SetLabEffectByType(lab, LabType.GreyButton);
            sp.spriteName = "AnNiuHui";
        }
        else
        {
            lab.text = _GetTextName(77235);
            UICommon.SetLabEffectByType(lab, LabType.Button);
            sp.spriteName = "LingQuAnNiu";
        }
    }

    void _GetBtnOnClick(GameObject go)
    {
        // In the claimed state a click only shows a notice with the grey button's text.
        if (_get)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77234));
        }
        else
        {
            // _get is not changed here; only _OnControlListCallBack refreshes it.
            PlayerClientCellInvoker.ZhuZaiZhengHonourAvatar(Player.LocalPlayer);
        }
    }

    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        // Opens the item data window for the clicked item, placed by its transform.
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }
}
