/*
 * PlayMaker skill action that plays a named effect once at a world position through the skill
 * controller context. It passes length, keep-alive flag, scale and skill-lifetime flag, and
 * returns the spawned GameObject in GameObjectRefence.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("一次性播放特效")]
	public class PlayEffectOnce : SkillActionInterface
	{
		/// <summary>
		/// Position
		/// </summary>
		[RequiredField()]
		[Tooltip("特效释放坐标")]
		public FsmVector3 Position;
		
		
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
		/// 是否使用技能时间
		/// </summary>
		[Tooltip("特效持续时间。单位<秒>")]
		public FsmBool UseSkillLifeTime;
		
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
			// Length defaults to 0 and position to the origin when their FSM variables are None.
			float lenght = 0.0f;
			
			Vector3 pos;
			pos = Vector3.zero;
			
			GameObject returnObj = null;
			
			// A None, null or empty effect name ends the action before any spawn.
			if(true == EffectName.IsNone)
			{
				Finish();
				return;
			}
			
			if(null == EffectName.Value){
				Finish();
				return;
			}
			
			if(EffectName.Value == string.Empty)
			{
				Finish();
				return;
			}
			
			//--------position
			if(false == Position.IsNone)
			{
				pos = Position.Value;
			}
			
			//--------timelenght
			if(false == TimeLenght.IsNone)
			{
				lenght = TimeLenght.Value;
			}
			
			
			//--------scale
			
			
			float scale = 1.0f;
			// Scale stays 1 unless ScaleFactor is set and above zero, so a factor of 0 or below
			// never reaches the controller.
			if(false == ScaleFactor.IsNone && ScaleFactor.Value > 0.0f){
				scale = ScaleFactor.Value;
			}
			
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				returnObj = ctrl.PlayEffectOnceAtPosition(pos, EffectName.Value,lenght,KeepAlive.Value,scale,UseSkillLifeTime.Value);
			}
			
			
			
			
			
			
			// Unlike the create actions, this writes even a null result, so a missing context or a
			// failed play clears the referenced variable.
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
