/*
 * Shows a tip for one treasure map: its name, an icon at its rank and the cost of a random
 * refresh, with buttons to close, refresh or go dig. SetData must come first, since Init and the
 * button handlers read the stored property and callback. AddEventListener attaches handlers for
 * changes to the treasure list and to resource values, and RemoveEventListener ends both. A
 * treasure change reloads the property and redraws one second later, while a resource change
 * replays the icon's effect.
 */
using UnityEngine;
using HayUtil;
using Debug = HayUtil.Debug;

public class UILingZangTipCpt : BaseSubPanelComp
{
    public GameObject _exitBtn;
    public GameObject _refreshBtn;
    public GameObject _gotoBtn;
    public GameObject _iconBtn;
    public UILabel _nameLab;
    public UILabel _placeLab;
    public UILabel _contentLab;
    public UILabel _huoQuTuTelvarel;

    /// <summary>
    /// Invoked when the exit button closes the tip, so SetData must have set it to a non-null
    /// delegate by then.
    /// </summary>
    private UIDelegate.Dele _callBack;
    private TreasureProperty _property;

    /// <summary>
    /// Debounce flag for the refresh button: false for one second after each press, then reset by
    /// SetStatue.
    /// </summary>
    private bool _mesIsBack = true;

    private ViAsynCallback<ViReceiveDataNode, object> _TreasureCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _JinBiCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public UILingZangTipCpt()
    {

    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        Player.LocalPlayer.Property.TreasureList.CallbackList.Attach(_TreasureCallback, TreasureCallback);

        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_JinBiCallback, _On_JinBiCallback);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _TreasureCallback.End();
        _JinBiCallback.End();
    }

    public override void Show()
    {
        base.Show();

    }

    public override void Hide()
    {
        base.Hide();
        
    }

    public void SetData(TreasureProperty property, UIDelegate.Dele back)
    {
        _property = property;
        _callBack = back;
        Init();
    }

    /// <summary>
    /// Runs on every SetData and one second after every treasure change; assigning onClick replaces
    /// any earlier handler rather than adding another.
    /// </summary>
    private void Init()
    {
        UIEventListener.Get(_exitBtn).onClick = OnClickExitBtn;
        UIEventListener.Get(_refreshBtn).onClick = OnClickRefreshBtn;
        UIEventListener.Get(_gotoBtn).onClick = OnClicGotoBtn;

        //普通刷新
        UILabel labelTemp = GetElement<UILabel>(_refreshBtn, "Label");
        labelTemp.text = UIDataMgr.Ins.LingZang.GetSingleRefreshCost(LingZangRefreshType.suiJi).ToString();

        labelTemp = GetElement<UILabel>(_gotoBtn, "Label");
        labelTemp.text = _GetTextName(15256);

        // If no map data matches TemplateID, the name, content and icon keep whatever they showed
        // before.
        TreasureMapData treasureMapData = UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(_property.TemplateID);
        if (treasureMapData == null)
        {
            return;
        }

        _nameLab.text = _GetTextName(treasureMapData.Name);
        UICommon.SetLabEffectByType(_placeLab, LabType.SecondContent);
        _contentLab.text = _GetTextName(9000001);
        _huoQuTuTelvarel.text = _GetTextName(9000002);
        SetIcon(_iconBtn, treasureMapData.ID, _property.Rank);
    }

    private void SetIcon(GameObject go, int id, int rank)
    {
        // Any existing P_UIRoleItemIcon child is passed as the last argument, or null if there is
        // none. The returned object's BoxCollider is then disabled so the icon takes no clicks.
        Transform field = go.transform.Find("P_UIRoleItemIcon");
        field = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, 107, 0, string.Empty), Vector3.one * 0.54f,
            Vector3.zero, go.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, field == null ? null : field.gameObject).transform;
        field.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 关闭(还原挖宝界面的回调)
    /// </summary>
    /// <param name="go"></param>
    private void OnClickExitBtn(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LingZangTip, true);
        // Runs only after the tip window has been destroyed.
        _callBack.Invoke();
        Debug.Log("OnClickExitBtn");
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="go"></param>
    private void OnClickRefreshBtn(GameObject go)
    {
        if (!_mesIsBack)
        {
            return;
        }

        SoundManager.Instance.PlayBtnScrollOpenSound();

        // The flag drops and the reset is scheduled before any check below, so even a rejected
        // press blocks the button for one second. Invoke finds SetStatue by name, so renaming that
        // method breaks the reset.
        _mesIsBack = false;
        Invoke("SetStatue", 1f);

        // Rank 5 or above shows notice 15608 and stops. Below that, the refresh type must be
        // allowed and JinBi must cover the cost, or else notice 15233 appears.
        if (_property.Rank >= 5)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15608));
            return;
        }

        if (!UIDataMgr.Ins.LingZang.IsCanRefresh(LingZangRefreshType.suiJi))
        {
            return;
        }

        int nNeedMoney = UIDataMgr.Ins.LingZang.GetSingleRefreshCost(LingZangRefreshType.suiJi);

        if(Player.LocalPlayer.JinBi < nNeedMoney)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15233));
            return;
        }

        Debug.Log("OnClickRefreshBtn");
    }

    private void SetStatue()
    {
        _mesIsBack = true;
    }

    /// <summary>
    /// 去挖矿
    /// </summary>
    /// <param name="go"></param>
    private void OnClicGotoBtn(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Stored as the current treasure first, because the dig call reads its TriggerID back from
        // there.
        UIDataMgr.Ins.LingZang.CurTreasureProterty = _property;
        LingZangMgr.Instance.DigTreasureByTriggerID(UIDataMgr.Ins.LingZang.CurTreasureProterty.TriggerID);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LingZangTip, true);
        // After the tip is destroyed, the main window closes its children and is shown again.
        AllWndInstance.Instance.GetViewController(WndModuleDefine.WNDMODULE.WND_MAIN).CloseChild(false);
        AllWndInstance.Instance.GetViewController(WndModuleDefine.WNDMODULE.WND_MAIN).Show();
        Debug.Log("OnClicGotoBtn");
    }

    private string GetIconNameById(int treasureId)
    {
        string iconName = "ZuanShiYaoShi";
        switch (treasureId)
        {
            case 1:
                iconName = "0"; //钻石
                break;
            case 2:
                iconName = "0";//0金币
                break;
            case 3:
                iconName = "0";//0龙晶
                break;
            case 4:
                iconName = "0";//0任务
                break;
            case 5:
                iconName = "0";//0皇木
                break;
            case 6:
                iconName = "0";//0蜃楼石
                break;
        }
        return iconName;
    }

    private void TreasureCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        UIDataMgr.Ins.LingZang.ResetList();
        // Reloads the property by its TreasureID from the rebuilt list; Init is then called by
        // name one second later.
        _property = UIDataMgr.Ins.LingZang.GetTreasurePropertyByID(_property.TreasureID);
        Invoke("Init", 1f);
    }

    private void _On_JinBiCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Turning the effect object off and then on restarts it; reversing the order would leave
        // it hidden.
        GetGo(_iconBtn, "Effect_Boomstar").SetActive(false);
        GetGo(_iconBtn, "Effect_Boomstar").SetActive(true);
    }
}
