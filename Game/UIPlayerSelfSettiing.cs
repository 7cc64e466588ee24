/*
 * Fills and handles the self tab of the player info panel: name, ID, level, experience, max hero
 * level, server name, and buttons for rename, avatar change, gift codes, description editing,
 * platform account prompts and logout. Awake wires every button once and shows the gift button
 * only when function 2 is open. InitContent writes fixed texts and then live player values, and
 * runs each time the tab is shown. SignRefresh and NameRefresh are called from
 * UIPlayerInfoComponent when the server changes the description or name.
 */
using UnityEngine;

public class UIPlayerSelfSettiing : MonoBehaviour
{
    /// <summary>
    /// Must be assigned, since the rename and avatar clicks call through it.
    /// </summary>
    public UIPlayerInfoComponent mControlInstance;
    
    public GameObject   mReNameBtn;
    public GameObject   mReShowBtn;
    public GameObject   mGetBagBtn;

    // 标志
    public GameObject mSignBtn; 

    public Transform mSelfName;
    public Transform mPlayerId;
    public Transform mPlayerLevel;
    public Transform mTeamTelvarelYan;
    public Transform mPlayerMax;
    public Transform mServerZero;

    public GameObject mForGuanFang;
    public GameObject mForLunTan;
    public GameObject mForFuWu;   

    // add 09 08
    public GameObject mGift;
    public UILabel mContent;
    public UILabel mGiftContext;
    public GameObject mGiftGetBtn;
    public GameObject mShader;
    public GameObject mGiftShader;

    // add zhuxiao
    public GameObject mZhuXiaoBtn;

    void Awake()
    {
        UIEventListener.Get(this.mReNameBtn).onClick =
            this.mReNameBtnClick;
        UIEventListener.Get(this.mReShowBtn).onClick =
            this.mReShowBtnClick;
        UIEventListener.Get(this.mGetBagBtn).onClick =
            this.mGetBagBtnClick;

        UIEventListener.Get(this.mSignBtn).onClick =
            this.mSignBtnClick;

        UIEventListener.Get(this.mForGuanFang).onClick =
            this.mForGuanFangClick;
        UIEventListener.Get(this.mForLunTan).onClick =
            this.mForLunTanClick;
        UIEventListener.Get(this.mForFuWu).onClick =
            this.mForFuWuClick;

        UIEventListener.Get(this.mGiftGetBtn).onClick =
            this._GetGiftBagClick;
        UIEventListener.Get(this.mShader).onClick =
            this._CloseGiftOnClick;
        UIEventListener.Get(this.mGiftShader).onClick =
            this._CloseGiftOnClick;

        UIEventListener.Get(this.mZhuXiaoBtn).onClick =
            this.mZhuXiaoBtnClick;

        // Checked once in Awake: the gift button shows only if FunctionControlList contains 2, and
        // later changes to that list are not picked up here.
        this.mGetBagBtn.SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(delegate(int t) { return t == 2; }));

    }

    // 改昵称
    private void mReNameBtnClick( GameObject go ){
        SoundManager.Instance.PlayButtonClickSound();
        mControlInstance.mReNameScreenShow();
    }
	
	// 换头像
    private void mReShowBtnClick( GameObject go ){
        SoundManager.Instance.PlayButtonClickSound();
        mControlInstance.mReShowScreenShow();
    }

    // packageCode
    private void mGetBagBtnClick( GameObject go ){
        SoundManager.Instance.PlayButtonClickSound();

        // Opens the gift popup; mShader and mGiftShader both close it through _CloseGiftOnClick.
        this.mGift.SetActive(true);
    }

    // close gift
    private void _CloseGiftOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        this.mGift.SetActive(false);
    }

    // get gift bag
    private void _GetGiftBagClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // mGiftContext is the label of the UIInput on its parent. Empty text or text equal to the
        // input's defaultText shows text 76002 and keeps the popup open; otherwise the code is
        // sent with CheckGiftCard, the input is cleared and the popup closed, with no result
        // handled in this method.
        UILabel _inputlabel = mGiftContext;
        UIInput _input = mGiftContext.transform.parent.GetComponent<UIInput>();
        if (string.IsNullOrEmpty(_inputlabel.text) || _inputlabel.text == _input.defaultText)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(76002).Name);
            return;
        }

        PlayerClientCellInvoker.CheckGiftCard(Player.LocalPlayer, mGiftContext.text);

        _input.value = string.Empty;

        this.mGift.SetActive(false);
    }

    // 注销
    private void mZhuXiaoBtnClick(GameObject go)
    {
        // Order of logout: destroy the player info window, return to the main title, then log out
        // of the SDK and the account.
        SoundManager.Instance.PlayBtnScrollOpenSound();

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerInfo, true);
        cGameChiefDispatcher.Instance.ExitGameToMainTitle();

        SdkManagerNew.Instance.Logout();
        AccountClientCellInvoker.LogOut(Account.Instance);
    }

    // 标志
    private void mSignBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CreateTeam);

        // The create team window opens pre-filled with the current description, with true as the
        // second argument.
        AllWndInstance.Instance.CreateTeamWndInstance.Comp.SetData(Player.LocalPlayer.Property.PlayerDesc.Value, true);
    }

    // 获取官方平台账号
    private void mForGuanFangClick(GameObject go)
    {
        // The mForGuanFang, mForLunTan and mForFuWu buttons all show the same text, 15662.
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(15662).Name);
    }

    // 获取论坛平台账号
    private void mForLunTanClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(15662).Name);
    }

    // 获取服务平台账号
    private void mForFuWuClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(15662).Name);
    }


    /// <summary>
    /// Fixed labels come from the text tables first, then InitServerContent writes the live player
    /// values.
    /// </summary>
    public void InitContent()
    {

        this.mReNameBtn.transform.Find("Label").GetComponent<UILabel>().text =
            ViSealedDB<UITextStruct>.Data(15383).Name;
        this.mReShowBtn.transform.Find("Label").GetComponent<UILabel>().text =
            ViSealedDB<UITextStruct>.Data(15382).Name;
        this.mGetBagBtn.transform.Find("Label").GetComponent<UILabel>().text =
            UICommon.GetTextName(11004);
        this.mPlayerId.Find("text").GetComponent<UILabel>().text =
            UICommon.GetTextName(11005);
        this.mPlayerLevel.Find("text").GetComponent<UILabel>().text =
            UICommon.GetTextName(11006);
        this.mTeamTelvarelYan.Find("text").GetComponent<UILabel>().text =
            UICommon.GetTextName(11011);
        this.mPlayerMax.Find("text").GetComponent<UILabel>().text =
            UICommon.GetTextName(11012);
        this.mServerZero.Find("text").GetComponent<UILabel>().text =
            UICommon.GetTextName(11013);
        this.mForGuanFang.transform.Find("Label").GetComponent<UILabel>().text =
            UICommon.GetTextName(11001);
        this.mForLunTan.transform.Find("Label").GetComponent<UILabel>().text =
            UICommon.GetTextName(11002);
        this.mForFuWu.transform.Find("Label").GetComponent<UILabel>().text =
            UICommon.GetTextName(11003);

        // zhuxiao content
        this.mZhuXiaoBtn.transform.Find("Text").GetComponent<UILabel>().text = UICommon.GetTextName(11016);
        
        this.InitServerContent();
    }

    private void InitServerContent()
    {
        this.mSelfName.GetComponent<UILabel>().text =
            Player.LocalPlayer.Property.PlayerName.Value;


        // An empty or null description shows text 15416 instead; SignRefresh repeats this rule.
        string desc = Player.LocalPlayer.Property.PlayerDesc.Value;
        if (string.IsNullOrEmpty(desc))
        {
            this.mContent.text = ViSealedDB<UITextStruct>.Data(15416).Name;
        }
        else
        {
            this.mContent.text = desc;
        }


        this.mPlayerId.Find("Id").GetComponent<UILabel>().text =
            Player.LocalShowPlayerID().ToString();
        this.mPlayerLevel.Find("Level").GetComponent<UILabel>().text =
            Player.LocalPlayer.Property.Level.Value.ToString();
        // Max hero level and required experience come from the PlayerLevelStruct row of the
        // current level; at level 5 with 120 experience the label reads 120, a slash, and row 5's
        // m_iExp.
        this.mPlayerMax.Find("MaxLevel").GetComponent<UILabel>().text =
            ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value).m_iHeroLevelMax.ToString();
        this.mTeamTelvarelYan.Find("TelvarelYan").GetComponent<UILabel>().text =
            Player.LocalPlayer.Exp.ToString() + "/" +
            ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value).m_iExp;
        this.mServerZero.Find("content").GetComponent<UILabel>().text =
            GameApplication.Instance.GetServerName();
    }

    // 个签更新
    public void SignRefresh()
    {
        // 個簽
        string desc = Player.LocalPlayer.Property.PlayerDesc.Value;
        if (string.IsNullOrEmpty(desc))
        {
            this.mContent.text = ViSealedDB<UITextStruct>.Data(15416).Name;
        }
        else
        {
            this.mContent.text = desc;
        }
    }

    public void NameRefresh()
    {
        this.mSelfName.GetComponent<UILabel>().text =
            Player.LocalPlayer.Property.PlayerName.Value;
        // Besides the label, the head bar of cCharacterManager.Player gets the new name with the
        // JiFang color, an empty title and the active badge ID.
        cCharacterManager.Player.RoleHeadbar.InitTitleAndName(HeadNameColorType.JiFang,
            string.Empty, Player.LocalPlayer.Property.PlayerName.Value, Player.LocalPlayer.Property.BadgeActiveID.Value);
    }
}
