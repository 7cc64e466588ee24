/*
 * PlayMaker skill action that asks the skill controller context to delete an effect GameObject
 * after a delay in seconds. It finishes on the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("销毁指定的Effect Object")]
	public class DestoryEffectObject : SkillActionInterface
	{
		/// <summary>
		/// 销毁指定的Effect Object
		/// </summary>
		[RequiredField()]
		[Tooltip("Effect Object")]
		public FsmGameObject EffectObject;
		
		/// <summary>
		/// 销毁指定的延迟
		/// </summary>
		[Tooltip("延迟多少时间销毁，单位<秒>")]
		public FsmFloat DelayTime;
		
		#region implemented abstract members of FsmStateAction
		
		public override void OnEnter ()
		{
			// Delay stays 0 when DelayTime is None. A None or null EffectObject finishes without
			// calling the controller.
			float delay = 0.0f;
			
			
			if(true == EffectObject.IsNone)
			{
				Finish();
				return;
			}
			
			if(null == EffectObject.Value){
				Finish();
				return;
			}
			
			
			if(false == DelayTime.IsNone)
			{
				delay = DelayTime.Value;
			}
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				ctrl.DeleteEffectObject(EffectObject.Value,delay);
			}		
			Finish();
		}
		#endregion
	
		
	}
}
