/*
 * PlayMaker skill action that creates an effect through the skill controller context. Instead of
 * returning it, the action writes it via PMHelper into the variable named by GameObjectName on the
 * owning PlayMakerFSM.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("创建Effect Object，并自动关联到调用者内部给定名称的GameObject变量上。如果没有对应名称的GameObject，则不进行关联")]
	public class CreateEffectObjectAssignToNamedValue : SkillActionInterface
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
		[Tooltip("内部GameObject名称")]
		public FsmString GameObjectName;
		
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
			
			
			if(ObjectName.Value == string.Empty)
			{
				Finish();
				return;
			}
			
			
			// Scale defaults to 1 and is replaced only by a set, positive ScaleFactor.
			float scale = 1.0f;
			if(false == ScaleFactor.IsNone && ScaleFactor.Value > 0.0f){
				scale = ScaleFactor.Value;
			}
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				returnObj = ctrl.CreateEffectObject(ObjectName.Value,scale);
			}
			
			
			
			// All four checks must pass. A None, null or empty variable name, or a null created
			// object, skips the assignment, even though the effect may already have been created.
			if(false == GameObjectName.IsNone 
			&& null != GameObjectName.Value 
			&& GameObjectName.Value != string.Empty
			&& null != returnObj)
			{
			
				PMHelper.SetFsmParamter(this.Fsm.Owner as PlayMakerFSM,GameObjectName.Value,returnObj);
			}
			
			
			Finish();
		}
		#endregion
		
	}
}
