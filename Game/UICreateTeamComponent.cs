/*
 * Runs a popup text field that works either as a plain notice or as the player's self-description.
 * AddReference finds the buttons, input, tip, title and cover by path, and AddEventListener wires
 * the back button, the Shader backdrop, confirm and input clicks, so both must run before clicks
 * work. One of the SetData overloads sets the mode. Confirm checks the text for filtered words and
 * calls SetSelfDesc only when the two-argument overload set setSelfDec true. In every other case
 * confirm destroys the window.
 */
using System;
using UnityEngine;

public class UICreateTeamComponent : BaseSubPanelComp
{
	private GameObject _backBtn;

	private GameObject _confirmBtn;

	private GameObject _input;

	private GameObject _tip;

	private UILabel _inputLabel;

	private UILabel _tittle;

	private GameObject _di;

	private int _npcId;

	private string _notice;

	private bool _create;

	/// <summary>
	/// Stays false unless the two-argument SetData sets it; it decides whether confirm checks and
	/// submits the text.
	/// </summary>
	private bool _setSelfDec = false;

	public UICreateTeamComponent()
	{
	}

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
		this._backBtn = base.transform.Find("AnchorCenter/BackBtn").gameObject;
		this._confirmBtn = base.transform.Find("AnchorCenter/ConfirmBtn").gameObject;
		this._input = base.transform.Find("AnchorCenter/Input").gameObject;
		this._tip = base.transform.Find("AnchorCenter/Tip").gameObject;
		this._inputLabel = base.transform.Find("AnchorCenter/Input/Label").GetComponent<UILabel>();
		this._tittle = this.GetElement<UILabel>(base.gameObject, "AnchorCenter/Title");
		this._di = GetGo(base.gameObject, "Cover");
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this._backBtn).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
		UIEventListener.Get(this._confirmBtn).onClick = new UIEventListener.VoidDelegate(this._ConfirmBtnOnClick);
		UIEventListener.Get(this._input).onClick = new UIEventListener.VoidDelegate(this._InputOnClick);
		UIEventListener.Get(base.transform.Find("Shader").gameObject).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	/// <summary>
	/// Stores the id and marks create mode without touching any label.
	/// </summary>
	public void SetData(int id)
	{
		this._npcId = id;
		this._create = true;
	}

	public void SetData(string notice)
	{
		this._notice = notice;
		this._tip.SetActive(false);
		this._inputLabel.text = this._notice;
		this._create = false;
	}

	/// <summary>
	/// Moves the panel to a fixed position with z -1000, limits input to 30 characters and lets the
	/// label grow in height at width 350. It fills both the label and the input value with the
	/// notice, or empties them when the notice is empty. notice must not be null, because Equals is
	/// called on it.
	/// </summary>
	public void SetData(string notice, bool setSelfDec)
	{
		base.transform.localPosition = new Vector3(0f, -24f, -1000f);
		this._setSelfDec = setSelfDec;
		this._notice = notice;
		this._tip.SetActive(false);
		this._input.GetComponent<UIInput>().characterLimit = 30;
		UILabel element = this.GetElement<UILabel>(this._input, "Label");
		element.overflowMethod = UILabel.Overflow.ResizeHeight;
		element.fontSize = 20;
		element.spacingY = 4;
		element.width = 350;
		if (this._notice.Equals(string.Empty))
		{
			this._inputLabel.text = string.Empty;
			this._input.GetComponent<UIInput>().value = string.Empty;
		}
		else
		{
			this._inputLabel.text = this._notice;
			this._input.GetComponent<UIInput>().value = this._notice;
		}
		this._tittle.text = this._GetTextName(15388);
	}

	private void _BackBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CreateTeam, true);
	}

	private void _ConfirmBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
		// An empty label closes the window without sending anything, in either mode.
		if (this._inputLabel.text.Equals(string.Empty))
		{
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CreateTeam, true);
		}
		else if (this._setSelfDec)
		{
			// The filter result goes straight to the callback. When filtered words are found, the
			// window stays open after the message.
			this.CheckInvalidWordsCallBack(this._inputLabel.text, WordsCheckInstance.Instance.IsFiltered(this._inputLabel.text));
			return;
		}
		else
		{
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CreateTeam, true);
		}
	}

	private void CheckInvalidWordsCallBack(string validString, bool bHasBadWords)
	{
		if (bHasBadWords)
		{
			UICommon.ShowMessage(80074);
			return;
		}
		// Sends the label text, not validString, before destroying the window.
		PlayerClientCellInvoker.SetSelfDesc(Player.LocalPlayer, this._inputLabel.text);
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CreateTeam, true);
	}

	private void _InputOnClick(GameObject go)
	{
		this._tip.SetActive(false);
	}
}
