/*
 * Popup listing five talent stats. Reshow fills names and descriptions from localized ids and the
 * values from the current hero's base attributes. It also wires the close button and the BackBtn
 * child to deactivate the object, so Reshow must run before either responds.
 */
using UnityEngine;

public class HeroNewInfo_5Detai_Wnd : MonoBehaviour
{
	public UILabel[] m_pNames;
	public UILabel[] m_pValues;
	public UILabel[] m_pDeses;
	public GameObject m_pBtnClose;

	/// <summary>
	/// Parallel id arrays: entry i names and describes row i; all three label arrays need at least
	/// five entries.
	/// </summary>
	private readonly int[] m_pNameIds = new int[] { 90050150, 90050170, 90050190, 90050210, 90050230 };
	private readonly int[] m_pDesIds = new int[] { 90050160, 90050180, 90050200, 90050220, 90050240 };

	public void Reshow()
	{
		for (int i = 0; i < 5; i++)
		{
			m_pNames[i].text = UICommon.GetTextName(m_pNameIds[i]);
			m_pDeses[i].text = UICommon.GetTextName(m_pDesIds[i]);
		}
		ReHero hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
		AttributeList list = hero.BaseAttrList;
		// Stored values are divided by 100 and shown with one decimal, e.g. 1234 shows 12.3.
		m_pValues[0].text = (list.Get(PropertyIndex.MaxHPTelent) / 100.0f).ToString("f1");
		m_pValues[1].text = (list.Get(PropertyIndex.PhyAtkTelent) / 100.0f).ToString("f1");
		m_pValues[2].text = (list.Get(PropertyIndex.MagAtkTelent) / 100.0f).ToString("f1");
		m_pValues[3].text = (list.Get(PropertyIndex.PhyDefTelent) / 100.0f).ToString("f1");
		m_pValues[4].text = (list.Get(PropertyIndex.MagDefTelent) / 100.0f).ToString("f1");
		UIEventListener.Get(m_pBtnClose).onClick = OnBtnClose;
		UIEventListener.Get(transform.Find("BackBtn").gameObject).onClick = OnBtnClose;
	}

	private void OnBtnClose(GameObject go)
	{
		gameObject.SetActive(false);
	}
}
