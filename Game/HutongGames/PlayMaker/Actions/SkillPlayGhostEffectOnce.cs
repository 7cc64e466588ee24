/*
 * PlayMaker skill action that passes a color, shader name, delay, keep time and fade-in time to
 * the skill controller context's PlayGhostEffectOnce, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillPlayGhostEffectOnce : SkillActionInterface
	{
		[Tooltip("")]
		public FsmColor GhostColor;
		[Tooltip("")]
		public FsmString ShaderName;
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
			
			// KeepTime and FadeinTime must be set and positive: 0.2 passes, while 0 stops the
			// call. DelayTime and ShaderName go through unchecked.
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
				ctrl.PlayGhostEffectOnce(GhostColor.Value,DelayTime.Value,ShaderName.Value,KeepTime.Value,FadeinTime.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
