/*
 * Drives a popup for buying spell points. Show turns the object on, wires the buy, close and mask
 * buttons, and fills the labels from localized text plus the cost passed in. Buying sends the
 * request for the local player and then hides; close or mask just hides. Hide clears the click
 * handlers, so Show must run again before any button responds.
 */
using UnityEngine;

public class BuySkillPointComp : MonoBehaviour
{
	public UILabel LblName;
	public GameObject BtnClose;
	public UILabel[] LblDescs;
	public UILabel LblCostValue;
	public UITableHorizontal ContentTable;
	public GameObject BtnBuy;
	public UILabel LblBtnBuy;
	public GameObject BtnMask;


	public void Show(int cost_value)
	{
		NGUITools.SetActive(gameObject, true);
		AddEventListener();
		LblCostValue.text = cost_value.ToString();
		LblName.text = UICommon.GetTextName(90011015);
		LblDescs[0].text = UICommon.GetTextName(90011020);
		// The second description is a format string filled with the configured spell point
		// maximum.
		LblDescs[1].text = string.Format(UICommon.GetTextName(90011030), ConstValue.SPELLPOINT_MAX.Value);
		LblBtnBuy.text = UICommon.GetTextName(20018);
		ContentTable.repositionNow = true;
	}

	public void Hide()
	{
		NGUITools.SetActive(this.gameObject, false);
		RemoveEventListener();
	}

	void AddEventListener()
	{
		UIEventListener.Get(BtnBuy).onClick = OnBtnBuyClick;
		UIEventListener.Get(BtnClose).onClick = OnBtnCloseClick;
		UIEventListener.Get(BtnMask).onClick = OnBtnCloseClick;
	}

	void RemoveEventListener()
	{
		UIEventListener.Get(BtnBuy).onClick = null;
		UIEventListener.Get(BtnClose).onClick = null;
        UIEventListener.Get(BtnMask).onClick = null;
	}

	void OnBtnBuyClick(GameObject go)
	{
        SoundManager.Instance.PlayBtnScrollOpenSound();
		PlayerClientCellInvoker.BuySpellPoint(Player.LocalPlayer);
        Hide();
	}

	void OnBtnCloseClick(GameObject go)
	{
        SoundManager.Instance.PlayBtnScrollCloseSound();
		Hide();
	}
}
