/*
 * Wraps UIReconnectConfirmCpt as a window, attaching the component to Anchors if missing. SetData
 * forwards the data to it, without auto-close unless requested.
 */
using UnityEngine;

public class UIReconnectConfirmWnd : ViewController {
	UIReconnectConfirmCpt _comp = null;
	public UIReconnectConfirmCpt Comp {
		get {
			return _comp;
		}
	}

	public UIReconnectConfirmWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName) {
	}

	public override void Open() {
		base.Open();
	}

	public override void Close() {
		base.Close();
	}

	public override void AddReference() {
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIReconnectConfirmCpt>();
		if (_comp == null) {
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIReconnectConfirmCpt>();
		}
		AddSubPanel(_comp);
	}

	public void SetData(CommonTipStruct data, bool autoClose = false) {
		_comp.SetData(data, autoClose);
	}
}
