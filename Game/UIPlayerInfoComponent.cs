/*
 * Drives a settings panel with a self tab and a system tab, a rotatable 3D hero model, and buttons
 * for notices and the SDK user center. AddReference loads the model matching the local player's
 * avatar, wires the tab and button clicks, then shows the tab held in mCurrentPage.
 * AddEventListener hooks click and drag on the model box, attaches to changes of the player's
 * description and name, and builds the top title bar; RemoveEventListener ends both attachments.
 * Switching tabs toggles the two info objects and the highlight children on each tab button, then
 * has the shown sub-panel rebuild its content. The name and description callbacks forward to
 * UIPlayerSelfSettiing so its labels follow server changes.
 */
using UnityEngine;
using System;

public class UIPlayerInfoComponent : BaseSubPanelComp
{
    // 显示界面
    private SetionType          mCurrentPage;
    // individually page btn
    public GameObject           mSelfSettingBtn;
    public GameObject           mSystemSettingBtn;
    // system btn
    public GameObject           mGongGaoBtn;
    public GameObject           mKeFuBtn;

    // show info
    public GameObject           mSelfInfo;
    public GameObject           mSystemInfo;

    //game center 小页签
    public GameObject           mGameCenterBtn;

    //model
    public Transform            mMod;
    /// <summary>
    /// Only assigned when a hero matches in LoadMod, so if a later call finds no match it still
    /// holds the earlier hero.
    /// </summary>
    private ReHero              _heroInfo;
    public GameObject           mBoxForModel;
    /// <summary>
    /// The model and its fsm object are owned here; LoadMod destroys both before creating new ones,
    /// so repeated loads do not stack models under mMod.
    /// </summary>
    private GameObject          _modGo;
    private GameObject          _fsmGo;

    // call back
    private ViAsynCallback<ViReceiveDataNode, object> _PlayerDescCallback
        = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _PlayerNameCallback
        = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// The model is loaded before the buttons are wired and the first tab is shown; the game center
    /// button is visible only when CheckGangtaiSdk returns true.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        LoadMod();

        PlayerInfoInit();

        mGameCenterBtn.SetActive(SdkManagerNew.Instance.CheckGangtaiSdk());
    }

    public override void AddEventListener()
    {
        // A click on the model box is passed to the fsm object, and a drag rotates the model.
        UIEventListener.Get(this.mBoxForModel).onClick = OnClickPlay;
        UIEventListener.Get(this.mBoxForModel).onDrag = RoleBgBtnOnDrag;

        // 个签
        Player.LocalPlayer.Property.PlayerDesc.CallbackList.Attach(
            this._PlayerDescCallback, this._OnPlayerDescCallBack);
        Player.LocalPlayer.Property.PlayerName.CallbackList.Attach(
            this._PlayerNameCallback, this._OnPlayerNameCallBack);

        // The title bar's button is routed to PublicBtnOnClick, which goes back to the parent
        // controller.
        UICommon.LoadTopTitle(this.transform, ETopType.E_Diamond_Gold_Tili, "SheZhi", this.PublicBtnOnClick);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // 个签
        this._PlayerDescCallback.End();
        this._PlayerNameCallback.End();
    }

    // others button
    private void mKeFuBtnClick( GameObject go ){
        SoundManager.Instance.PlayButtonClickSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(74));
    }
    
    private void mGongGaoBtnClick( GameObject go ){
        SoundManager.Instance.PlayButtonClickSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(74));
    }

    // self Or system btn click
    private void ChangeSelfBtnOrSystemBtnClick( GameObject go){

        SoundManager.Instance.PlayButtonClickSound();

        if (go.name.Equals("SelfBtn")) {
            // same
            if (mCurrentPage == SetionType.selfType)
                return;

            this.mCurrentPage = SetionType.selfType;

        } else if(go.name.Equals("SystemBtn")) {

            // same
            if (mCurrentPage == SetionType.SystemType)
                return;

            this.mCurrentPage = SetionType.SystemType;

        } else {

            Debug.LogError("Can Not  Found Click btn Name !");

            return ;

        }

        // change state 
        this.ChangePageByCurrentType();
    }

    // change page btn state
    private void ChangePageByCurrentType(){
        if (this.mCurrentPage == SetionType.selfType) {

            this.mSystemInfo.SetActive(false);
            this.mSelfInfo.SetActive(true);

            this.mSelfSettingBtn.transform.Find("Sprite").gameObject.SetActive(true);
            this.mSystemSettingBtn.transform.Find("Sprite").gameObject.SetActive(false);
            
            this.mSelfInfo.transform.GetComponent<UIPlayerSelfSettiing>().InitContent();
        }
        else if (this.mCurrentPage == SetionType.SystemType) {

            this.mSelfInfo.SetActive(false);
            this.mSystemInfo.SetActive(true);

            this.mSystemSettingBtn.transform.Find("Sprite").gameObject.SetActive(true);
            this.mSelfSettingBtn.transform.Find("Sprite").gameObject.SetActive(false);

            this.mSystemInfo.transform.GetComponent<UIPlayerSystemSetting>().InitContent();
        }

        this.ChangeBtnState();
    }
    
    // 改变Btn的状态 ： 是按下还是未按下 因为此处去掉了精灵 所以需要改变两张图的隐藏与显示
    private void ChangeBtnState(){

        // Each button shows exactly one of its LiangBg and AnBg children; the active tab gets
        // LiangBg and the other gets AnBg.
        if (this.mCurrentPage == SetionType.selfType) {

            this.mSelfSettingBtn.transform.Find("LiangBg").gameObject.SetActive(true);
            this.mSelfSettingBtn.transform.Find("AnBg").gameObject.SetActive(false);
            
            this.mSystemSettingBtn.transform.Find("LiangBg").gameObject.SetActive(false);
            this.mSystemSettingBtn.transform.Find("AnBg").gameObject.SetActive(true);

        }else if (this.mCurrentPage == SetionType.SystemType ) {

            this.mSelfSettingBtn.transform.Find("LiangBg").gameObject.SetActive(false);
            this.mSelfSettingBtn.transform.Find("AnBg").gameObject.SetActive(true);

            this.mSystemSettingBtn.transform.Find("LiangBg").gameObject.SetActive(true);
            this.mSystemSettingBtn.transform.Find("AnBg").gameObject.SetActive(false);
        }
    }

    private void PlayerInfoInit(){
        UIEventListener.Get(this.mSelfSettingBtn).onClick =
            this.ChangeSelfBtnOrSystemBtnClick;
        UIEventListener.Get(this.mSystemSettingBtn).onClick =
            this.ChangeSelfBtnOrSystemBtnClick;
        UIEventListener.Get(this.mGongGaoBtn).onClick =
            this.mGongGaoBtnClick;
        // The mKeFuBtn button is routed to _UserBtnOnClick, which shows the notice without playing
        // a click sound.
        UIEventListener.Get(this.mKeFuBtn).onClick =
            this._UserBtnOnClick;
        UIEventListener.Get(this.mGameCenterBtn).onClick =
            this._GameCenterBtnOnClick;

        // Runs on each AddReference, so the current tab's InitContent is called again whenever the
        // panel is re-referenced.
        ChangePageByCurrentType();
    }

    /// <summary>
    /// Avatar change opens as a child of this panel's controller, while rename opens a separate
    /// resident window.
    /// </summary>
    public void mReShowScreenShow(){
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ChangePlayerIcon);
    }

    public void mReNameScreenShow(){
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ChangePlayerName);
    }

    /// <summary>
    /// 退出
    /// </summary>
    /// <param name="go"></param>
    public void PublicBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// 个签回调
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnPlayerDescCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Called on each change of PlayerDesc; the self tab's component must be on mSelfInfo or
        // GetComponent returns null here.
        this.mSelfInfo.transform.GetComponent<UIPlayerSelfSettiing>().SignRefresh();
    }

    private void _OnPlayerNameCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        this.mSelfInfo.transform.GetComponent<UIPlayerSelfSettiing>().NameRefresh();
    }

    private void _GameCenterBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        SdkManagerNew.Instance.OpenUserCenter();
    }

    private void _UserBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(74));
    }

    #region model
    
    /// <summary>
    /// Picks the first hero whose Hero.ID equals the local player's Avartar value. The old model
    /// and fsm are destroyed before any early return, so a missing hero, empty prefab name or
    /// failed load leaves no model shown.
    /// </summary>
    private void LoadMod()
    {
        foreach (ReHero heroInfo in UIDataMgr.Ins.HeroDataMgr.HeroInfoList)
        {
            if(heroInfo != null && heroInfo.Hero != null && heroInfo.Hero.ID == Player.LocalPlayer.Property.Avartar.Value)
            {
                _heroInfo = heroInfo;
                break;
            }
        }

        if (_fsmGo != null)
            GameObject.Destroy(_fsmGo);

        if (_modGo != null)
            GameObject.Destroy(_modGo);

        if (_heroInfo == null) return;

        if (string.IsNullOrEmpty(_heroInfo.Hero.PrefabName))
            return;
        _modGo = ResourceMoudle.LoadGameObject(_heroInfo.Hero.PrefabName, 
            UICommon.QueryUIShowModeResType(_heroInfo.Hero.PrefabName));
        if (_modGo == null)
            return;
        // The model sits under mMod, turned 180 degrees about Y, offset to (0, -220, -400) and
        // scaled by the hero's UIScale; a UIScale of 1.5 gives a local scale of (1.5, 1.5, 1.5).
        _modGo.transform.parent = mMod;
        _modGo.transform.localEulerAngles = new Vector3(0,180,0);
        _modGo.transform.localPosition = new Vector3(0, -220, -400);
        _modGo.transform.localScale = Vector3.one * _heroInfo.Hero.UIScale;

        // Every child gets mMod's layer, not just the root, so the whole model is drawn on the
        // same layer as its parent.
        SeLayerRecursively(_modGo, mMod.gameObject.layer);

        _modGo.gameObject.SetActive(true);

        // The fsm object is loaded by hero ID against the new model and also parented under mMod,
        // so the next LoadMod can destroy it.
        _fsmGo = UICommon.LoadFsm((uint)_heroInfo.Hero.ID, _modGo);
        if (_fsmGo != null)
            _fsmGo.transform.parent = mMod;

        if (_fsmGo != null)
            _fsmGo.SetActive(true);
    }

    /// <summary>
    /// Walks the hierarchy depth-first, setting the layer on each object before its children.
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject,value);
        }
    }

    private void OnClickPlay(GameObject go)
    {
        UICommon.ClickUIPerfab(_fsmGo);
    }

    private void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        // Only the sign of delta.x counts: each drag event rotates 6 degrees one way or the other,
        // so turning speed follows the number of events; a zero x does nothing.
        if (delta.x < 0)
        {
            _modGo.transform.Rotate(new Vector3(0,6,0));
        }
        else if (delta.x > 0)
        {
            _modGo.transform.Rotate(new Vector3(0, -6, 0));
        }
    }

    #endregion

}
