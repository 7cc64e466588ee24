/*
 * PlayMaker skill action that passes a color, a shader name and five timing values to the skill
 * controller context's PlayGhostEffect. It finishes on the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillPlayGhostEffect : SkillActionInterface
	{
		[Tooltip("")]
		public FsmColor GhostColor;
		[Tooltip("")]
		public FsmString ShaderName;
		[Tooltip("")]
		public FsmFloat LifeTime;
		[Tooltip("")]
		public FsmFloat TickerTime;
		[Tooltip("")]
		public FsmFloat DelayTime;
		[Tooltip("")]
		public FsmFloat KeepTime;
		[Tooltip("")]
		public FsmFloat FadeinTime;
		
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			if(true == GhostColor.IsNone)
			{
				Finish();
				return;
			}
			
			// GhostColor must be set, and LifeTime, TickerTime, KeepTime and FadeinTime must each
			// be set and above zero. DelayTime and ShaderName are passed unchecked, so a delay of
			// 0 is allowed.
			if(true == LifeTime.IsNone || LifeTime.Value <= 0.0f)
			{
				Finish();
				return;
			}
			
			if(true == TickerTime.IsNone || TickerTime.Value <= 0.0f)
			{
				Finish();
				return;
			}
			
			if(true == KeepTime.IsNone || KeepTime.Value <= 0.0f)
			{
				Finish();
				return;
			}
			
			if(true == FadeinTime.IsNone || FadeinTime.Value <= 0.0f)
			{
				Finish();
				return;
			}
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				ctrl.PlayGhostEffect(GhostColor.Value,LifeTime.Value,TickerTime.Value,DelayTime.Value,ShaderName.Value,KeepTime.Value,FadeinTime.Value);
			}

			Finish();
			
		}
		#endregion
		
		
		

	}

}
