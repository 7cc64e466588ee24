/*
 * PlayMaker action, built on FsmStateAction rather than the skill context, that passes
 * m_strSenceEffectName to BattleWndInstance.ShowSenceEffect unless it equals the single-space
 * default, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// 场景特效
	/// </summary>
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class PlaySenceEffect : FsmStateAction
	{
		[Tooltip("")]
		[RequiredField]
		public FsmString m_strSenceEffectName = " ";

		public override void OnEnter()
		{
			// 如果启动没有场景效果
			if (m_strSenceEffectName.Value == " ")
			{
				Finish();

				return;
			}

			AllWndInstance.Instance.BattleWndInstance.ShowSenceEffect(m_strSenceEffectName.Value);
			Finish();
		}
	}
}
