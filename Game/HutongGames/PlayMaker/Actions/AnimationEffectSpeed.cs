/*
 * PlayMaker skill action that passes an effect GameObject and a speed to the skill controller
 * context's SetAnimatorEffectSpeed. It finishes on the same frame on every path.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("销毁指定的Effect Object")]
	public class AnimationEffectSpeed : SkillActionInterface
	{
		
		[RequiredField()]
		[Tooltip("Effect Object")]
		public FsmGameObject EffectObject;
		
		[Tooltip("")]
		public FsmFloat EffectSpeed;
		
		#region implemented abstract members of FsmStateAction
		
		public override void OnEnter ()
		{
			// Speed stays 0 when EffectSpeed is None, so an unset speed is still sent, as zero.
			float speed = 0.0f;
			
			
			if(true == EffectObject.IsNone)
			{
				Finish();
				return;
			}
			
			if(null == EffectObject.Value){
				Finish();
				return;
			}
			
			
			if(false == EffectSpeed.IsNone)
			{
				speed = EffectSpeed.Value;
			}
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				ctrl.SetAnimatorEffectSpeed(EffectObject.Value, speed);
			}
			
			Finish();
		}
		#endregion
	
		
	}
}
