/*
 * One attribute row with name, base value and bonus text, all set by SetContent.
 */
using UnityEngine;

public class HeroNewInfo_Detail_OneLabel : MonoBehaviour
{
	public UILabel m_pName;
	public UILabel m_pBaseValue;
	public UILabel m_pAdditionValue;

	public void SetContent(string name, string value, string additionValue)
	{
		m_pName.text = name;
		m_pBaseValue.text = value;
		m_pAdditionValue.text = additionValue;
	}
}
