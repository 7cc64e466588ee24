/*
 * PlayMaker skill action that hands an effect GameObject, a delay in seconds and a keep-alive flag
 * to the skill controller context's SetEffectObjectMaxAliveTime. It finishes on the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("设置Effect Object延迟自动销毁")]
	public class AutoDestoryEffectObject : SkillActionInterface
	{
		
		/// <summary>
		/// 设置Effect Object延迟自动销毁
		/// </summary>
		[RequiredField()]
		[Tooltip("Effect Object")]
		public FsmGameObject EffectObject;
		
		/// <summary>
		/// 延迟时间
		/// </summary>
		[Tooltip("延迟多少时间销毁，单位<秒>")]
		public FsmFloat DelayTime;
		
		
		/// <summary>
		/// 持续存在
		/// </summary>
		[Tooltip("不随技能销毁")]
		public FsmBool KeepAlive;
		
		#region implemented abstract members of FsmStateAction
		
		public override void OnEnter ()
		{
			// Delay stays 0 when DelayTime is None. A None or null EffectObject finishes without
			// calling the controller, and a missing context skips the call too.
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
				ctrl.SetEffectObjectMaxAliveTime(EffectObject.Value,delay,KeepAlive.Value);
			}
			
			
			Finish();
		}
		#endregion
	
		
	}
}
