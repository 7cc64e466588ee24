/*
 * PlayMaker skill action that plays a named effect once through the skill controller context's
 * PlayEffectOnceStickCharacterDummy. It passes a target ID choice, dummy name, offset, fallback
 * position, stick and ground flags, length, keep-alive, scale and skill-lifetime flag, and stores
 * the spawned GameObject in GameObjectRefence.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("一次性播放特效")]
	public class PlayEffectOnceStickDummyObject : SkillActionInterface
	{
		[Tooltip("特效释放坐标")]
		public FsmBool UseSpecifyID;
		
		[Tooltip("")]
		public FsmString TargetID;
		
		[Tooltip("")]
		public FsmString DummyName;
		
		[Tooltip("")]
		public FsmVector3 Offset;
		
		[Tooltip("")]
		public FsmBool StickDummy;
		
		[Tooltip("")]
		public FsmBool IsGround;
		
		/// <summary>
		/// 特效名称
		/// </summary>
		[RequiredField()]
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
		[Tooltip("")]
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
		
		/// <summary>
		/// 错误回退的目标坐标
		/// </summary>
		[Tooltip("")]
		public FsmVector3 ErrorPosition;

		//---------RET
		[ActionSection("返回值")]
		[Tooltip("返回值给GameObject.")]
		public FsmGameObject GameObjectRefence;

		

		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			float lenght = 0.0f;


			// The output is cleared before validation, so every early exit leaves it null rather
			// than holding a previous effect. This includes a None, null or empty effect name.
			GameObjectRefence.Value = null;
			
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
			
		
			
			//--------timelenght
			if(false == TimeLenght.IsNone)
			{
				// Length stays 0 when TimeLenght is None.
				lenght = TimeLenght.Value;
			}
			
			
			//--------scale
			
			
			float scale = 1.0f;
			// Only a set, positive ScaleFactor overrides the default scale of 1; for example, -1
			// still gives 1.
			if(false == ScaleFactor.IsNone && ScaleFactor.Value > 0.0f){
				scale = ScaleFactor.Value;
			}
			
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				// The controller's return goes straight into the output with no null check. With
				// no context, the output stays the null set above.
				GameObjectRefence.Value =  ctrl.PlayEffectOnceStickCharacterDummy(UseSpecifyID.Value,
				                                   TargetID.Value,
				                                   DummyName.Value,
				                                   ErrorPosition.Value,
				                                   Offset.Value,
				                                   StickDummy.Value,
				                                   IsGround.Value,
				                                   EffectName.Value,
				                                   lenght,
				                                   KeepAlive.Value,
				                                   scale,
				                                   UseSkillLifeTime.Value);
			}
			
			
			
			
			

			
			
			
			Finish();
		}
		#endregion
		
	}
}
