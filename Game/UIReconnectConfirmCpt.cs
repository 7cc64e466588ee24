/*
 * Shows a reconnect confirmation dialog with one or two buttons, filled from a CommonTipStruct.
 * Init looks up the labels and wires the buttons. SetData lays them out and can schedule an
 * automatic close. Each button destroys the resident window before running its callback, so
 * callbacks run after the dialog is gone.
 */
using UnityEngine;

public class UIReconnectConfirmCpt : BaseWinPanel {
	public UILabel LblTitle;
	UILabel _contentLab;
	UILabel _okLab;
	UILabel _closeLab;
	GameObject _returnBtn, _sureBtn;
	/// <summary>
	/// Starts as an empty struct, so a click before SetData only finds null callbacks.
	/// </summary>
	CommonTipStruct _data = new CommonTipStruct();
	readonly Vector3 _leftPos = new Vector3(-120.1f, -98.5f, 0);
	readonly Vector3 _rightPos = new Vector3(118.5f, -98.5f, 0);
	readonly Vector3 _centerPos = new Vector3(0, -98.5f, 0);

	public override void Show() {
		base.Show();
	}

	public override void Hide() {
		base.Hide();
	}

	public override void AddReference() {
		base.AddReference();
		Init();
	}

	public override void AddEventListener() {
		base.AddEventListener();
	}

	void Init() {
		GameObject centerGo = GetGo(gameObject, "Center");
		_contentLab = GetElement<UILabel>(centerGo, "Content");
		_returnBtn = GetGo(centerGo, "Return");
		UIEventListener.Get(_returnBtn).onClick = OnClickReturn;
		_closeLab = GetElement<UILabel>(_returnBtn, "Label");
		_sureBtn = GetGo(centerGo, "Sure");
		UIEventListener.Get(_sureBtn).onClick = OnClickSure;
		_okLab = GetElement<UILabel>(_sureBtn, "Label");
	}

	public void SetData(CommonTipStruct data, bool autoClose) {
		if (autoClose) {
			// Schedules "_Close" by name 15 seconds from now through MonoBehaviour.Invoke.
			Invoke("_Close", 15);
		}
		_data = data;
		LblTitle.text = data.Tittle;
		_contentLab.text = data.Content;
		_okLab.text = data.OkName;
		_closeLab.text = data.CloseName;
		// One button shows only Sure at the center; any other count shows Return on the left and
		// Sure on the right.
		if (data.BtnNum == 1) {
			_returnBtn.SetActive(false);
			_sureBtn.SetActive(true);
			_sureBtn.transform.localPosition = _centerPos;
		}
		else {
			_returnBtn.SetActive(true);
			_returnBtn.transform.localPosition = _leftPos;
			_sureBtn.SetActive(true);
			_sureBtn.transform.localPosition = _rightPos;
		}
	}

	void OnClickReturn(GameObject go) {
		SoundManager.Instance.PlayBtnScrollCloseSound();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd, true);
		if (_data.OnCancle != null) {
			_data.OnCancle();
		}
	}

	void OnClickSure(GameObject go) {
		SoundManager.Instance.PlayBtnScrollCloseSound();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd, true);
		if (_data.OnOk != null) {
			_data.OnOk();
		}
	}
}
