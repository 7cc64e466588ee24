/*
 * PlayMaker skill action that plays a named effect once through the skill controller context's
 * PlayEffectOnceWithShootPosition. It passes length, keep-alive flag and scale, and returns the
 * spawned GameObject in GameObjectRefence.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("一次性播放特效")]
	public class PlayEffectOnceWithShootPosition : SkillActionInterface
	{
		
		
		
		/// <summary>
		/// 特效名称
		/// </summary>
		[Tooltip("特效名称")]
		public FsmString EffectName;
		
		/// <summary>
		/// 存在时间
		/// </summary>
		[Tooltip("特效持续时间。单位<秒>")]
		public FsmFloat TimeLenght;
		
		/// <summary>
		/// 缩放系数
		/// </summary>
		[Tooltip("特效缩放系数")]
		public FsmFloat ScaleFactor;
		
		/// <summary>
		/// Keep Alive
		/// </summary>
		[Tooltip("不随技能销毁")]
		public FsmBool KeepAlive;

		//---------RET
		[ActionSection("返回值")]
		[Tooltip("返回值给GameObject.")]
		public FsmGameObject GameObjectRefence;

		

		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			float lenght = 0.0f;
			
			Vector3 pos;
			pos = Vector3.zero;
			
			GameObject returnObj = null;
			
			if(true == EffectName.IsNone)
			{
				Finish();
				return;
			}
			
			if(null == EffectName.Value){
				Finish();
				return;
			}
			
			// A None, null or empty effect name finishes the action with no spawn.
			if(EffectName.Value == string.Empty)
			{
				Finish();
				return;
			}
			
			
			//--------timelenght
			if(false == TimeLenght.IsNone)
			{
				// Length remains 0 when TimeLenght is None.
				lenght = TimeLenght.Value;
			}
			
			
			//--------scale
			
			
			float scale = 1.0f;
			// Scale stays 1 unless ScaleFactor is set and positive; for example, -1 yields 1 and 2
			// yields 2.
			if(false == ScaleFactor.IsNone && ScaleFactor.Value > 0.0f){
				scale = ScaleFactor.Value;
			}
			
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				returnObj = ctrl.PlayEffectOnceWithShootPosition( EffectName.Value,lenght,KeepAlive.Value,scale);
			}
			

			
			// A null result is written as well, so a missing context or a failed play clears the
			// referenced variable.
			if(false == GameObjectRefence.IsNone)
			{
				
				GameObjectRefence.Value = returnObj;
					
			}
			
			returnObj = null;
			Finish();
		}
		#endregion
		
	}
}
