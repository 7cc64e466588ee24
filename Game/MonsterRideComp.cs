/*
 * Drives the mount panel. It picks a banner texture and which controls to show from three inputs:
 * the local player's BeastMount value, the account age in days (CreateDays), and whether the Beast
 * function is open. A ride click then either shows a message or sends DominateBeastMount through
 * PlayerClientCellInvoker. AddReference wires the three clickable objects and attaches
 * OnQiChengCallBack to BeastMount changes; RemoveEventListener ends that attachment, so the two
 * must stay paired. Show calls Init every time, and a BeastMount change closes the window through
 * the same path as the close button.
 */
using UnityEngine;
using LitJson;
using HayUtil;
public class MonsterRideComp : BaseSubPanelComp
{
    public GameObject RideBtn;
    public GameObject CloseBtn;
    public GameObject MaskBg;
    public UITexture TextureBg;
    public GameObject effect;
    public UILabel btnLabel;
    /// <summary>
    /// Handle for the subscription to BeastMount changes; End() in RemoveEventListener detaches it.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> QiChengCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddReference()
    {
        base.AddReference();
        UIEventListener.Get(RideBtn).onClick = OnClickRide;
        UIEventListener.Get(CloseBtn).onClick = OnClickClose;
        UIEventListener.Get(MaskBg).onClick = OnClickClose;
        Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.CallbackList.Attach(QiChengCallBack, OnQiChengCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        QiChengCallBack.End();
    }

    public override void Show()
    {
        base.Show();
        Init();
    }

    private void Init()
    {
        int ridestate = Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value;
        bool heroState = ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Beast, false);
        int creatDays = Player.LocalPlayer.Property.CreateDays.Value;
        // Only while the Beast function is not open does the banner change; otherwise only the
        // button label is set.
        if (heroState == false)
        {
            // On day one with no mount, the banner shows and the effect stays hidden. From day two
            // (CreateDays 2, BeastMount 0) the next branch turns the effect on. Any positive
            // BeastMount selects the other texture and hides RideBtn.
            if (Player.LocalPlayer.Property.CreateDays.Value <= 1 && Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value <= 0)
            {
                TextureBg.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("BingJiaShouXuanChuanTu"), ResType.T_UIDynamicTexture);
                effect.SetActive(false);
            }
            else if (Player.LocalPlayer.Property.CreateDays.Value > 1 && Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value <= 0)
            {
                TextureBg.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("BingJiaShouXuanChuanTu"), ResType.T_UIDynamicTexture);
                effect.SetActive(true);
            }
            else
            {
                TextureBg.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("LingShouYuGaoTu"), ResType.T_UIDynamicTexture);
                RideBtn.SetActive(false);
            }
        }
        btnLabel.text = UICommon.GetTextName(12003);
    }

    public void OnClickRide(GameObject go)
    {
        // Cleared before any branch, so MonsterRideDataMng.HadRedPoint stops returning true for
        // the day-one case.
        UIDataMgr.Ins.MonsterRideDataMng.ShowRedPoint = false;
        // Uses the same two conditions as Init. On day one only message 80170 appears. From day
        // two with no mount, DominateBeastMount(player, 1, 0) is sent. With a mount already set,
        // only the corner mark update below happens.
        if (Player.LocalPlayer.Property.CreateDays.Value <= 1 && Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value <= 0)
        {
            UICommon.ShowMessage(80170);
        }
        else if (Player.LocalPlayer.Property.CreateDays.Value > 1 && Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value <= 0)
        {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            PlayerClientCellInvoker.DominateBeastMount(Player.LocalPlayer, 1, 0);
        }
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMonsterRide);
    }
    public void OnClickClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MonsterRideWnd, true);
    }
    /// <summary>
    /// Runs on any change of BeastMount, such as one following the request from OnClickRide;
    /// OnClickClose ignores its argument, so null is passed.
    /// </summary>
    private void OnQiChengCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        OnClickClose(null);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMonsterRide);
    }
}
