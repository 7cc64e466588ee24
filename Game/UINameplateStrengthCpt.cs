/*
 * Drives the panel that upgrades one inscription item. Init sets the item, and Refresh fills the
 * labels, cost icons and current and next level stats from NameplateDataMng tables and the
 * player's item stacks. OnClickStrength checks ConditionStrength, sends the upgrade request with
 * the protect flag, and saves the StrengthID it had before the request. When an inscription list
 * entry updates, _OnPropertyCallback compares its StrengthID with the saved one to pick the
 * success or fail effect. The callbacks attached in Awake keep the display current until OnDestroy
 * ends them.
 */
using UnityEngine;
using System.Collections;
using System;

public class UINameplateStrengthCpt : MonoBehaviour
{
	/// <summary>
	/// Refresh and the item-list callback return early while this is null, which is the case until
	/// Init gets an item and again after OnDisable.
	/// </summary>
	private ReceiveDataInscriptionItemProperty m_CurrentItem;
	/// <summary>
	/// Saved when the upgrade request is sent. A later entry update with the same StrengthID counts
	/// as a failed upgrade, and a different ID counts as a success.
	/// </summary>
	private int m_PreStrengthID;
	/// <summary>
	/// Cleared for 0.3 seconds after each protect-toggle click, so repeated clicks in that window
	/// are ignored.
	/// </summary>
	private bool m_bOnClick = true;

	public GameObject m_ParentItem;
	public GameObject m_ParentCostItem;
	public GameObject m_ParentProtectItem;

	public GameObject m_ToggleCost;
	public GameObject m_BuyItem;
	public UILabel m_ProtectValue;
	public UILabel m_SuccessValue;

	public GameObject m_CurrentData;
	public GameObject m_NextData;
	public UILabel m_ExCountValue;
	public UILabel m_StrengthLevelValue;
	public UILabel m_TitleName;
	public GameObject m_MaxLevel;

	public GameObject m_EffectSuccess;
	public GameObject m_EffectSuccessNext;
	public GameObject m_EffectFail;
	public GameObject m_EffectProcess;

	private NameplateDataMng DataMng;
	ViAsynCallback<ViReceiveDataNode, object> ReceiveCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	ViAsynCallback<ViReceiveDataNode, object> _itemValueChangeCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	ViAsynCallback<ViStreamInt32, ReceiveDataInscriptionItemProperty> _PropertyCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataInscriptionItemProperty>();
	/// <summary>
	/// Mirrors the protect toggle. When set, the success label reads 100% and ConditionStrength
	/// also demands enough protect items.
	/// </summary>
	bool m_bSelectProtect;

	public ReceiveDataInscriptionItemProperty CurrentItem
	{
		get { return m_CurrentItem; }
	}

	void Awake()
	{
		// DataMng must be assigned before any callback below can fire, because the refresh paths
		// read their tables through it.
		DataMng = UIDataMgr.Ins.NameplateDataMng;

		UIEventListener.Get(m_ToggleCost).onClick = OnClickProtect;
		// Takes the toggle's starting state so the first Refresh matches what the player sees.
		m_bSelectProtect = m_ToggleCost.GetComponent<UIToggle>().value;
		UIEventListener.Get(m_BuyItem).onClick = OnClickBuy;
		// The buy button starts hidden; its handler opens the buy window for the protect item.
		m_BuyItem.SetActive(false);

		(Player.LocalPlayer.Property.InscriptionItemList as ViReceiveDataNode).CallbackList.Attach(ReceiveCallBack, _ReceiveCallBack);
		Player.LocalPlayer.Property.InscriptionItemList.UpdateArrayCallbackList.Attach(_PropertyCallback, _OnPropertyCallback);
		(Player.LocalPlayer.Property.ItemList as ViReceiveDataNode).CallbackList.Attach(_itemValueChangeCallBack, _OnItemPropertyListChangeCallBack);

		// Static captions are filled from text IDs once, at wake-up.
		transform.FindChild("InfoRoot/StrengthLevel").GetComponent<UILabel>().text = UICommon.GetTextName(90320150);
		transform.FindChild("InfoRoot/ExCount").GetComponent<UILabel>().text = UICommon.GetTextName(90320160);
		transform.FindChild("InfoRoot/CurrentBG/TitleInfo").GetComponent<UILabel>().text = UICommon.GetTextName(90320170);
		transform.FindChild("InfoRoot/NextBG/TitleInfo").GetComponent<UILabel>().text = UICommon.GetTextName(90320180);
		transform.FindChild("InfoRoot/BottomRoot/Property1").GetComponent<UILabel>().text = UICommon.GetTextName(90320190);
		transform.FindChild("InfoRoot/BottomRoot/Property2").GetComponent<UILabel>().text = UICommon.GetTextName(90320200);
		transform.FindChild("InfoRoot/BottomRoot/Property3").GetComponent<UILabel>().text = UICommon.GetTextName(90320210);
		transform.FindChild("InfoRoot/BottomRoot/Property4").GetComponent<UILabel>().text = UICommon.GetTextName(90320220);
	}

	void Start()
	{

	}

	/// <summary>
	/// A null argument keeps the item already shown, so Init() alone just redraws. Effects are
	/// reset afterwards so no earlier result stays on screen.
	/// </summary>
	public void Init(ReceiveDataInscriptionItemProperty item = null)
	{
		if (item != null)
		{
			m_CurrentItem = item;
		}
		Refresh();

		//特效
		m_EffectProcess.SetActive(false);
		m_EffectFail.SetActive(false);
		m_EffectSuccess.SetActive(false);
		m_EffectSuccessNext.SetActive(false);
	}

  private void Refresh()
  {
    if (m_CurrentItem == null)
      return;

    // Both rows are looked up fresh on every call: the current strength row by StrengthID and the
    // base row by TemplateID.
    IntensifyData currentItemData = DataMng.GetIntensifyDataByID(m_CurrentItem.StrengthID.Value);
    BaseInfoData baseItemData = DataMng.GetBaseInfoDataByID(m_CurrentItem.TemplateID.Value);

    string itemInfo = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(currentItemData.Level, true);
    // An existing icon child, if there is one, is handed to the factory; otherwise null is passed.
    // The object the factory returns is used from then on.
    Transform itemIcon = m_ParentItem.transform.Find("P_UIRoleItemIcon");

    itemIcon = UIItemTempleteFactory.CreateItemTemplete(
      UICommon.GetConsumeItems(m_CurrentItem.StrengthID.Value, 110, -1, string.Empty), Vector3.one * 0.7f, Vector3.zero, m_ParentItem.transform,
      0, 0, false, string.Empty, string.Empty, string.Empty, itemInfo, itemIcon == null ? null : itemIcon.gameObject).transform;
    itemIcon.gameObject.SetActive(true);
    // The upgraded item's own icon takes no clicks; only the cost icon gets a click handler.
    itemIcon.GetComponent<BoxCollider>().enabled = false;

    if (currentItemData != null)
    {
      m_StrengthLevelValue.text = currentItemData.Level.ToString();
      m_SuccessValue.text = currentItemData.FalseProbability.ToString() + "%";
      // With protection selected the label is forced to 100%. Otherwise it shows the row's
      // FalseProbability value followed by a percent sign.
      if (m_bSelectProtect)
      {
        m_SuccessValue.text = "100%";
      }
      else
      {
        m_SuccessValue.text = currentItemData.FalseProbability.ToString() + "%";
      }

      //保护符
      string fontColor = this.GetMaterialNum(currentItemData.SucceedItem) >= currentItemData.SucceedNum ? "[87f34b]" : "[ff2424]";
      m_ProtectValue.text = string.Format("{0}{1}[-]/{2}", fontColor, GetMaterialNum(currentItemData.SucceedItem),
                                          currentItemData.SucceedNum);

      //洗炼符
      fontColor = this.GetMaterialNum(currentItemData.IntensifyItem) >= currentItemData.ItemNum ? "[87f34b]" : "[ff2424]";
      itemInfo = string.Format("{0}{1}[-]/{2}", fontColor, GetMaterialNum(currentItemData.IntensifyItem),
                                          currentItemData.ItemNum);
      itemIcon = m_ParentCostItem.transform.Find("P_UIRoleItemIcon");

      itemIcon = UIItemTempleteFactory.CreateItemTemplete(
        UICommon.GetConsumeItems(currentItemData.IntensifyItem, 101, 0, string.Empty), Vector3.one * 0.7f, Vector3.zero, m_ParentCostItem.transform,
        0, 0, false, string.Empty, string.Empty, string.Empty, itemInfo, itemIcon == null ? null : itemIcon.gameObject).transform;
      UIEventListener.Get(itemIcon.gameObject).onClick = _ItemInfoOnClick;

      // The protect item id is stored as the listener parameter, and ProtectItemOnClick parses it
      // back to open the item info window.
      UIEventListener.Get(m_ParentProtectItem).onClick = ProtectItemOnClick;
      UIEventListener.Get(m_ParentProtectItem).parameter = currentItemData.SucceedItem;

      //等级属性
      SetLevelInfo(m_CurrentData, currentItemData);

      // Next-level stats are hidden when the row needs no materials of either kind or when no
      // attempts remain. For example, IntensifyNum 8 with StrengthNum 8 leaves 0, so the max-level
      // marker is shown.
      if (currentItemData.ItemNum == 0 && currentItemData.SucceedNum == 0 ||
          baseItemData.IntensifyNum - m_CurrentItem.StrengthNum.Value <= 0)
      {
        m_MaxLevel.SetActive(true);
        m_NextData.SetActive(false);
      }
      else
      {
        m_MaxLevel.SetActive(false);
        m_NextData.SetActive(true);
        // The next row is found by template ID and current level plus one; for example, level 4
        // looks up level 5 for the same template.
        IntensifyData nextItemData = DataMng.GetIntensifyDataByBaseInfoID(m_CurrentItem.TemplateID.Value, currentItemData.Level + 1);

        SetLevelInfo(m_NextData, nextItemData);
      }
    }
    if (baseItemData != null)
    {
      // Remaining attempts are IntensifyNum minus StrengthNum; for example, 8 - 3 shows 5.
      m_ExCountValue.text = (baseItemData.IntensifyNum - m_CurrentItem.StrengthNum.Value).ToString();
      m_TitleName.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(baseItemData.Rank, SystemType.item), UICommon.GetTextName(baseItemData.NameID));
    }
  }

	/// <summary>
	/// Runs the checks in a fixed order and stops at the first failure: no attempts left, level 10
	/// or above, too few upgrade materials, then too few protect items, which is checked only when
	/// protection is selected. Each failure plays the click sound, opens the touch-notice window,
	/// shows its message and returns false.
	/// </summary>
	private bool ConditionStrength()
	{
		BaseInfoData baseItemData = DataMng.GetBaseInfoDataByID(m_CurrentItem.TemplateID.Value);
		IntensifyData currentItemData = DataMng.GetIntensifyDataByID(m_CurrentItem.StrengthID.Value);

		if (baseItemData.IntensifyNum - m_CurrentItem.StrengthNum.Value <= 0)
		{
			SoundManager.Instance.PlayButtonClickSound();
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320240));
			return false;
		}

		if (currentItemData.Level >= 10)
		{
			SoundManager.Instance.PlayButtonClickSound();
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "强化等级已满");
			return false;
		}
		//强化材料 != 洗炼需求材料
		if (GetMaterialNum(currentItemData.IntensifyItem) < currentItemData.ItemNum)
		{
			SoundManager.Instance.PlayButtonClickSound();
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320350));
			return false;
		}
		//保护符数量不足
		if (GetMaterialNum(currentItemData.SucceedItem) < currentItemData.SucceedNum && m_bSelectProtect)
		{
			SoundManager.Instance.PlayButtonClickSound();
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320330));
			return false;
		}

		return true;
	}

	/// <summary> 强化 </summary>
	public void OnClickStrength()
	{
		if (ConditionStrength())
		{
			SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[13], 150, 1f);
			// Protection is sent as an sbyte: 1 when selected and 0 when not.
			int protect = m_bSelectProtect == true ? 1 : 0;
			PlayerClientCellInvoker.InscriptionStrength(Player.LocalPlayer, m_CurrentItem.InscriptionID.Value, (sbyte)protect);
			// Saved after the request is sent, so the update handler can tell whether the strength
			// row changed.
			m_PreStrengthID = m_CurrentItem.StrengthID.Value;
		}
	}

	/// <summary> 设置当前/下一等级属性 </summary>
	void SetLevelInfo(GameObject go, IntensifyData data)
	{
		//当前
		UILabel prop1 = go.transform.FindChild("Property1").GetComponent<UILabel>();
		UILabel prop2 = go.transform.FindChild("Value1").GetComponent<UILabel>();
		UILabel prop3 = go.transform.FindChild("Property2").GetComponent<UILabel>();
		UILabel prop4 = go.transform.FindChild("Value2").GetComponent<UILabel>();

		//有生命属性加成  有物攻属性加成
		//	有魔攻属性加成  有物防属性加成   有魔防属性加成
		int shownCount = 0;

		// Only two rows exist. The first positive stat, taken in the order MaxHP, PhyAttack,
		// MagAttack, PhyDefenceDec, MagDefenceDec, goes to Property1/Value1, and every later one
		// goes to Property2/Value2. For example, MaxHP 50 and MagAttack 20 fill both rows; with
		// three positive stats, the third overwrites the second row.
		UILabel lab;
		UILabel val;
		if (0 == shownCount)
		{
			lab = prop1;
			val = prop2;
		}
		else
		{
			lab = prop3;
			val = prop4;
		}
		if (data.MaxHP > 0)
		{
			SetLabelText(lab, val, PropertyIndex.MaxHP, data.MaxHP);
			shownCount++;
		}
		if (data.PhyAttack > 0)
		{
			lab = 0 == shownCount ? prop1 : prop3;
			val = 0 == shownCount ? prop2 : prop4;
			SetLabelText(lab, val, PropertyIndex.PhyAttack, data.PhyAttack);
			shownCount++;
		}
		if (data.MagAttack > 0)
		{
			lab = 0 == shownCount ? prop1 : prop3;
			val = 0 == shownCount ? prop2 : prop4;
			SetLabelText(lab, val, PropertyIndex.MagAttack, data.MagAttack);
			shownCount++;
		}

		if (data.PhyDefenceDec > 0)
		{
			lab = 0 == shownCount ? prop1 : prop3;
			val = 0 == shownCount ? prop2 : prop4;
			SetLabelText(lab, val, PropertyIndex.PhyDefenceDec, data.PhyDefenceDec);
			shownCount++;
		}

		if (data.MagDefenceDec > 0)
		{
			lab = 0 == shownCount ? prop1 : prop3;
			val = 0 == shownCount ? prop2 : prop4;
			SetLabelText(lab, val, PropertyIndex.MagDefenceDec, data.MagDefenceDec);
			shownCount++;
		}
	}

	void SetLabelText(UILabel label, UILabel value, PropertyIndex index, int val)
	{
		// The label gets the property's display name with a trailing colon, and the value label
		// gets the plain integer.
		label.text = UICommon.GetAttriNameByPropertyIndex(index) + ":";
		value.text = val.ToString();
	}

	/// <summary>
	/// Returns the StackCount of the property the local player controller yields for this material
	/// ID, or 0 when the lookup fails.
	/// </summary>
	int GetMaterialNum(int materialId)
	{
		ItemProperty stateItemProperty;
		return LocalPlayerControler.Instance.TryGetItemProperty(materialId, out stateItemProperty) ? stateItemProperty.StackCount : 0;
	}

	void _ItemInfoOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// Opens the buy window for the upgrade material of the current strength row.
		int id = DataMng.GetIntensifyDataByStrengthID(m_CurrentItem.StrengthID.Value).IntensifyItem;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
		AllWndInstance.Instance.BuyItemWndInstance.Comp.SetData(id);
	}

	void ProtectItemOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		UIItemTempleteData tmpData = new UIItemTempleteData();
		// The parameter set in Refresh is converted back to an int id, and the info window is
		// anchored at the clicked object.
		tmpData.Id = int.Parse(UIEventListener.Get(go).parameter.ToString());
		tmpData.Type = (int)ResValueType.RES_VALUE_ITEM;

		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
		AllWndInstance.Instance.ItemDataWndInstance.SetData(tmpData, go.transform);
	}

	void OnClickProtect(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// During the 0.3 second lock the click sound still plays, but nothing else happens.
		if (!m_bOnClick)
			return;
		// The toggle's own value is read, so the label follows the toggle's state rather than
		// flipping a flag.
		m_bSelectProtect = go.GetComponent<UIToggle>().value;

		if (m_bSelectProtect)
		{
			m_SuccessValue.text = "100%";
		}
		else
		{
			IntensifyData currentItemData = DataMng.GetIntensifyDataByID(m_CurrentItem.StrengthID.Value);
			m_SuccessValue.text = currentItemData.FalseProbability.ToString() + "%";
		}

		// Disabling the collider and clearing m_bOnClick together block clicks until CanOnClick
		// restores both.
		go.GetComponent<Collider>().enabled = false;
		m_bOnClick = false;
		StartCoroutine(CanOnClick());
	}

	IEnumerator CanOnClick()
	{
		// Restores m_ToggleCost's collider, which is the object OnClickProtect is registered on.
		yield return new WaitForSeconds(.3f);
		m_ToggleCost.GetComponent<Collider>().enabled = true;
		m_bOnClick = true;
	}
	void OnClickBuy(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		int id = DataMng.GetIntensifyDataByStrengthID(m_CurrentItem.StrengthID.Value).SucceedItem;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
		AllWndInstance.Instance.BuyItemWndInstance.Comp.SetData(id);
	}

	//----------------------------------------------------------------------
	void PlayEffect(bool isSuccess)
	{
		//开始播放特效
		m_EffectProcess.SetActive(false);
		// All effects are switched off first, and then only the process effect is shown.
		m_EffectFail.SetActive(false);
		m_EffectSuccess.SetActive(false);
		m_EffectSuccessNext.SetActive(false);
		m_EffectProcess.SetActive(true);

		// Stopping coroutines cancels any pending result from an earlier attempt, so only this
		// attempt's outcome appears after one second.
		this.StopAllCoroutines();
		StartCoroutine(PlayEffectNext(1.0f, isSuccess));
	}

	IEnumerator PlayEffectNext(float delta, bool isSuccess)
	{
		yield return new WaitForSeconds(delta);

		// After the delay, a success shows both success effects and a failure shows only the fail
		// effect.
		m_EffectSuccess.SetActive(isSuccess);
		m_EffectSuccessNext.SetActive(isSuccess);
		m_EffectFail.SetActive(!isSuccess);
		// The extra effect plays only on success and only when PutOnSlot is above zero.
		if (isSuccess && m_CurrentItem.PutOnSlot.Value > 0)
		{
			UICommon.ShowDominateFightEffect();
		}
	}

	//节点消失时  去掉之前的匹配
	void OnDisable()
	{
		// Clearing the item makes Refresh and the item-list callback do nothing while the panel is
		// hidden, so Init must be given an item again.
		this.StopAllCoroutines();
		m_CurrentItem = null;
		//特效
		m_EffectProcess.SetActive(false);
		m_EffectFail.SetActive(false);
		m_EffectSuccess.SetActive(false);
		m_EffectSuccessNext.SetActive(false);
	}

	void OnDestroy()
	{
		// Ends the three subscriptions made in Awake.
		ReceiveCallBack.End();
		_itemValueChangeCallBack.End();
		_PropertyCallback.End();
	}

	void _ReceiveCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Any change to the inscription list redraws the panel; Refresh itself returns when no
		// item is set.
		Refresh();
	}

	void _OnItemPropertyListChangeCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Reacts only while an item is shown and this object is active.
		if (m_CurrentItem == null || !gameObject.activeSelf) return;


		// A stack change closes the buy window. Then only the protect count and the cost icon are
		// redrawn, with the same formatting as Refresh.
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem, true);

		IntensifyData currentItemData = DataMng.GetIntensifyDataByID(m_CurrentItem.StrengthID.Value);
		//保护符
		string fontColor = this.GetMaterialNum(currentItemData.SucceedItem) >= currentItemData.SucceedNum ? "[87f34b]" : "[ff2424]";
		m_ProtectValue.text = string.Format("{0}{1}[-]/{2}", fontColor, GetMaterialNum(currentItemData.SucceedItem), currentItemData.SucceedNum);

		//洗炼符
		fontColor = this.GetMaterialNum(currentItemData.IntensifyItem) >= currentItemData.ItemNum ? "[87f34b]" : "[ff2424]";
		string itemInfo = string.Format("{0}{1}[-]/{2}", fontColor, GetMaterialNum(currentItemData.IntensifyItem), currentItemData.ItemNum);
		Transform costIcon = m_ParentCostItem.transform.Find("P_UIRoleItemIcon");

		costIcon = UIItemTempleteFactory.CreateItemTemplete(
			UICommon.GetConsumeItems(currentItemData.IntensifyItem, 101, 0, string.Empty), Vector3.one * 0.7f, Vector3.zero, m_ParentCostItem.transform,
			0, 0, false, string.Empty, string.Empty, string.Empty, itemInfo, costIcon == null ? null : costIcon.gameObject).transform;
		UIEventListener.Get(costIcon.gameObject).onClick = _ItemInfoOnClick;
	}
	public void _OnPropertyCallback(uint eventID, ViStreamInt32 Key, ReceiveDataInscriptionItemProperty Value)
	{
		// Ignored while this object is inactive, so updates arriving while it is hidden play no
		// effect.
		if (!gameObject.activeSelf) return;

		ReceiveDataInscriptionItemProperty item = Value;
		if (item == null)
			return;

		// An unchanged StrengthID means the level did not change, so the fail effect plays. For
		// example, with 12 saved, receiving 12 is a failure and receiving 13 is a success.
		if (m_PreStrengthID == item.StrengthID.Value)
		{
			PlayEffect(false);
		}
		else
		{
			PlayEffect(true);
		}

    //Guide
    if (AllWndInstance.Instance.GuideControll.GuideComp == null) return;

    // After the effect starts, the guide component, if present, is notified.
    AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();
	}
}
