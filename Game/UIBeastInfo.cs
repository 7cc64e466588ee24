/*
 * Popup showing one beast's details. SetData raises its panel above the beast window, fills the
 * name, element sprite, skill name and introduction, and replaces the icon in tfIconContainer with
 * a new item template; the close button hides the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBeastInfo : MonoBehaviour
{
	#region public
	public GameObject goClose; //关闭按钮
	public Transform tfIconContainer; //图标添加位置
	public UILabel lblName; //名称
	public UISprite spType; //类型
	public UILabel lblSkillName; //技能名称
	public UILabel lblInfoContent; //技能详情

	#endregion

	#region unity function

	void Awake()
	{
		UIEventListener.Get(goClose).onClick = OnClose; //关闭
	}

	#endregion

	/// <summary>
	/// 界面显示 传数据
	/// </summary>
	/// <param name="BeastInfo"></param>
	public void SetData(DominateBeastBaseData BeastInfo)
	{
		// Depth is set 10 above the beast window's parent panel so this popup draws on top of it.
		this.transform.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth + 10;
		// With no rank given, this is the first skill row for the beast.
		DominateBeastSkillData BeastSkillData = UIDataMgr.Ins.BeastBusinessData.GetBeastSkill(BeastInfo.ID);

		InitBeast(BeastInfo.MonsterID);
		lblName.text = BeastInfo.Note;
		spType.spriteName = UICommon.GetHeroElementSpr(BeastInfo.ElementType);
		lblSkillName.text = BeastSkillData.Note;
		// The text stores line breaks as a backslash followed by n; they become real newlines
		// here.
		lblInfoContent.text = UICommon.GetTextName(BeastInfo.Introduction).Replace("\\n", "\n");
	}

	/// <summary>
	/// 初始化动物
	/// </summary>
	/// <param name="beastID"></param>
	private void InitBeast(int beastID)
	{
		for (int i = 0; i < tfIconContainer.childCount; i++)
		{
			// Old icons are handed to the beast controller for removal before the new one is
			// created.
			AllWndInstance.Instance.BeastController.RemoveItemFromWnd(tfIconContainer.GetChild(i).gameObject);
		}
		StartCoroutine(LoadBeast(beastID));
	}

	/// <summary>
	/// 创建Item
	/// </summary>
	/// <param name="beastID"></param>
	/// <returns></returns>
	private IEnumerator LoadBeast(int beastID)
	{
		// Creates the icon at 70% scale inside tfIconContainer; the coroutine then waits one frame
		// and ends.
		UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(beastID, 105, 0), Vector3.one * 0.7f, Vector3.zero, tfIconContainer);
		yield return null;
	}

	#region button handle
	/// <summary>
	/// 关闭
	/// </summary>
	/// <param name="go"></param>
	public void OnClose(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound(); //关闭音效
		gameObject.SetActive(false);
	}

	#endregion
}
