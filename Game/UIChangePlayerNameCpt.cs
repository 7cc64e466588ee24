/*
 * Rename dialog. Init fills the labels, shows the current name, colours the cost red when YuanBao
 * is below it, and wires the buttons. OnClickSureBtn runs its checks in order: unchanged name,
 * letters and digits only, length 3 to 12, enough YuanBao, and the word filter. Only after all of
 * them pass does it send UpdatePlayerName and destroy the window. The random button requests a
 * name from the account, SetName writes a name into the input label, and a change to the
 * PlayerName property refreshes _name and the head bar.
 */
using UnityEngine;


public class UIChangePlayerNameCpt : BaseWinPanel
{
    public UILabel _tittleLab;
    public UILabel _inputLab;
    public UILabel _xiaoHaoLab;
    public UILabel _xiaoHaoNum;
    public UILabel _nameTipLab;
    public UIInput _input;
    public GameObject _closedBtn;
    public GameObject _sureBtn;
    public GameObject _randomBtn;

    /// <summary>
    /// Name the player currently holds; the sure button treats input equal to it as unchanged.
    /// </summary>
    private string _name;

    /// <summary>
    /// Attached to the PlayerName node's callback list in AddEventListener and ended in
    /// RemoveEventListener, so name changes are handled only between the two calls.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _PlayerNameCallback = new ViAsynCallback<ViReceiveDataNode, object>();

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
        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        ((ViReceiveDataNode)(Player.LocalPlayer.Property.PlayerName)).CallbackList.Attach(_PlayerNameCallback,
            _OnPlayerNameCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _PlayerNameCallback.End();
    }

    private void Init()
    {
        _tittleLab.text = _GetTextName(15413);
        _xiaoHaoLab.text = _GetTextName(37);
        _nameTipLab.text = "要主宰天下，首先要有个响亮的名号";
        _xiaoHaoNum.text = ConstValue.ChangeNameNeed.Value.ToString();
        UICommon.SetLabEffectByType(_xiaoHaoNum, LabType.ZuanShi);
        int need = ConstValue.ChangeNameNeed.Value;
        if(need <= Player.LocalPlayer.YuanBao)
        {
        }
        else
        {
            _xiaoHaoNum.applyGradient = false;
            // Red with no gradient, overriding the ZuanShi style set above when the cost exceeds
            // YuanBao.
            _xiaoHaoNum.color = new Color(1f, 0.14117648f, 0.14117648f, 1f);
        }
        _xiaoHaoNum.text = need.ToString();
        _inputLab.text = Player.LocalPlayer.Property.PlayerName.Value;
        UILabel label = GetElement<UILabel>(_sureBtn, "Label");
        label.text = _GetTextName(183);
        _name = Player.LocalPlayer.Property.PlayerName.Value;
        UIEventListener.Get(_closedBtn).onClick = OnClickClosedBtn;
        UIEventListener.Get(_sureBtn).onClick = OnClickSureBtn;
        UIEventListener.Get(_randomBtn).onClick = OnClickRandomBtn;
		// A click on the Bg/Black background also closes the dialog.
		UIEventListener.Get(this.transform.Find("Bg/Black").gameObject).onClick = OnClickClosedBtn;
        UICommon.InitWordsForCheck();
    }

    private void OnClickClosedBtn(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChangePlayerName, true);
    }

    private void OnClickSureBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The entered name is always read from _inputLab.text, not from _input.
        if (_name == _inputLab.text)
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15415));
            return;
        }

		var content = _inputLab.text;
		// Each failed check shows its own notice and returns, so only the first failure is
		// reported and nothing is sent.
		if(CheckUserNameLegality() == false)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "存在非法字符，请重新输入！");
			return;
		}    
        // Accepted lengths are 3 to 12 as measured by UICommon.GetTextLength.
        if (UICommon.GetTextLength(content) < 3)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "用户名不能少于2个字符，请重新输入！");
            return;
        }
        if (UICommon.GetTextLength(content) > 12)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "用户名不能多于6个汉字，请重新输入！");
            return;
        }
        if (Player.LocalPlayer.YuanBao < ConstValue.ChangeNameNeed.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(287));
            return;
        }
		if(WordsCheckInstance.Instance.IsFiltered(content))
		{
			UICommon.ShowMessage(90310090);
			return;
		}
       PlayerClientCellInvoker.UpdatePlayerName(Player.LocalPlayer, _inputLab.text);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChangePlayerName, true);
        
    }
    private void OnClickRandomBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        const byte Count = 1;
        // Requests one random name; this method does not handle the reply.
        AccountClientCellInvoker.RandomName(Account.Instance, Count);

    }

    public void SetName(string name)
    {
        _inputLab.text = name;
    }

    /// <summary>
    /// Runs when the PlayerName property changes. It refreshes _name, so the unchanged-name check
    /// compares against the new name, and updates the local head bar.
    /// </summary>
    private void _OnPlayerNameCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _name = Player.LocalPlayer.Property.PlayerName.Value;
        cCharacterManager.Player.RoleHeadbar.InitTitleAndName(HeadNameColorType.JiFang, string.Empty, _name,
            cCharacterManager.LocalPlayerBadgetId);

    }

	/// <summary>
	/// Every character must pass char.IsLetterOrDigit, so spaces and punctuation fail while letters
	/// from any script pass.
	/// </summary>
	private bool CheckUserNameLegality()
	{
		var playerName = _inputLab.text;
		for(int index = 0; index < playerName.Length; ++index)
		{
			if(char.IsLetterOrDigit(playerName[index]) == false)
				return false;
		}

		return true;
	}

    /// <summary>
    /// Callback form of the send path: it stops on bad words, then on too little YuanBao, and
    /// otherwise sends the new name and destroys the window.
    /// </summary>
    private void CheckInvalidWordsCallBack(string validString, bool bHasBadWords)
    {
        //如果是非法字符，提示用户修改
        if (bHasBadWords)
        {
		    UICommon.ShowMessage(80074);
            return;
        }

        //检测是否钻石足够
        if (Player.LocalPlayer.YuanBao < ConstValue.ChangeNameNeed.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(287));
            return;
        }
        //发送同步命名消息
        PlayerClientCellInvoker.UpdatePlayerName(Player.LocalPlayer, _inputLab.text);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ChangePlayerName, true);
    }
}
