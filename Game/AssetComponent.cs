/*
 * Shows one of the local player's resource values in a label and keeps it current by attaching to
 * the player's ResValueList callbacks. init must run first so that AddBtn and Label exist. SetData
 * then stores the type and controller, wires the listeners and renders once. The add button always
 * asks the buy window to buy Tili, whatever the type.
 */
using UnityEngine;
public class AssetComponent : BaseSubPanelComp
{
	private GameObject AddBtn;
	private UILabel Label;
	private int assetType;
	private ViewController controller;
	/// <summary>
	/// Handle for the ResValueList attachment; RemoveEventListener ends it with End().
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _ResValueCallback = new ViAsynCallback<ViReceiveDataNode, object>();

	public virtual void init()
	{
		AddBtn = transform.Find("AddBtn").gameObject;
		Label = transform.Find("Label").GetComponent<UILabel>();
	}

	public virtual void SetData(int type, ViewController controller)
	{
		assetType = type;
		this.controller = controller;
		AddEventListener();
		initView();
	}

	public override void AddEventListener()
	{
		UIEventListener.Get(AddBtn).onClick = _AddBtnOnClick;
		Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_ResValueCallback, _OnResValueCallBack);
	}

	public override void RemoveEventListener()
	{
		_ResValueCallback.End();
	}

	private void initView()
	{
		// Calls the change handler directly with empty arguments so the label is filled before any
		// change event arrives; the handler ignores its arguments.
		_OnResValueCallBack(0, null, null);
	}

	private void _OnResValueCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Types other than 4, 1 and 2 leave the label text untouched.
		if (assetType == 4)
		{
			PlayerLevelStruct data = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value);

			// When Tili exceeds the current level's m_iStrengthMax, only the current value is
			// wrapped in an NGUI colour tag.
			if (Player.LocalPlayer.Tili > data.m_iStrengthMax)
				Label.text = "[20cdff]" + Player.LocalPlayer.Tili.ToString() + "[-]/" + data.m_iStrengthMax;
			else
				Label.text = Player.LocalPlayer.Tili.ToString() + "/" + data.m_iStrengthMax;

		}
		else if (assetType == 1)
		{
			Label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.JinBi);
		}
		else if (assetType == 2)
		{
			Label.text = UICommon.GetFormateNumStr(Player.LocalPlayer.YuanBao);
		}
	}

	private void _AddBtnOnClick(GameObject go)
	{
		AllWndInstance.Instance.BuyWndInstance.TryBuyTiLi(-1);
	}
}
