/*
 * Cooldown button that, when clicked, issues a sprint command to the manually controlled character
 * unless the skill is cooling down or waiting.
 */
using UnityEngine;

public class UIRollSkillCDComponent : UISkillCDTemplate
{
	// 获取对应脚本指针
	public static UISkillCDTemplate Get(GameObject go)
	{
		var curCom = go.transform.GetComponent<UIRollSkillCDComponent>();
		if (curCom == null)
		{
			curCom = go.AddComponent<UIRollSkillCDComponent>(); 
		}
		return curCom;
	}

	protected override void _OnClick(GameObject go)
	{
		// 还在CD中不允许使用
		_ReleaseSkill();
	}

	// 释放技能
	private void _ReleaseSkill()
	{
		if (_cdData.IsCDIng())
			return;

		if (_cdData.IsWaiting())
			return;

		// Sprint is requested with a zero vector.
		cCharacterManager.Manual.Sprint_ManualCommand(Vector3.zero);
	}
}
