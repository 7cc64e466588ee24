/*
 * PlayMaker skill action that asks the skill controller context to create an animator effect from
 * a prefab name and scale. It stores the created GameObject in GameObjectRefence.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("创建Effect Object，并返回GameObject")]
	public class CreateAnimationEffectObject : SkillActionInterface
	{
		/// <summary>
		/// 特效资源名称
		/// </summary>
		[RequiredField()]
		[Tooltip("Effect Object的prefab名称")]
		public FsmString ObjectName;
		
		/// <summary>
		/// 缩放系数
		/// </summary>
		[Tooltip("特效缩放系数")]
		public FsmFloat ScaleFactor;

		//---------RET
		[ActionSection("返回值")]
		[Tooltip("返回值给GameObject.")]
		[RequiredField()]
		public FsmGameObject GameObjectRefence;

		

		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			GameObject returnObj = null;
			
			
			if(true == ObjectName.IsNone)
			{
				Finish();
				return;
			}
			
			if(null == ObjectName.Value){
				Finish();
				return;
			}
			
			
			// A None, null or empty prefab name ends the action before any controller call, and
			// GameObjectRefence is left unchanged.
			if(ObjectName.Value == string.Empty)
			{
				Finish();
				return;
			}
			
			
			// Scale stays 1 unless ScaleFactor is set and above zero. For example, 0 or -2 give 1,
			// while 0.5 is used as is.
			float scale = 1.0f;
			if(false == ScaleFactor.IsNone && ScaleFactor.Value > 0.0f){
				scale = ScaleFactor.Value;
			}
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				returnObj = ctrl.CreateAnimatorEffectObject(ObjectName.Value,scale);
			}
			
			
			
			// A null result or a missing context keeps the variable's previous value.
			if(false == GameObjectRefence.IsNone && null != returnObj)
			{
				GameObjectRefence.Value = returnObj;
			}
			
			returnObj = null;
			Finish();
		}
		#endregion
		
	}
}
