/*
 * PlayMaker skill action that hands a string to the skill controller context's
 * SetSkillSyncData_String and stores the index it returns in Index. Without a context, Index is
 * left untouched.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillSetSkillSyncData_String : SkillActionInterface
	{
		[Tooltip("")]
		[RequiredField()]
		public FsmString Value;
		
		
		//-----------------RET
		[ActionSection("返回值")]
		
		[Tooltip("DataStoreIndex")]
		[RequiredField()]
		public FsmInt Index;
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				Index.Value = ctrl.SetSkillSyncData_String(Value.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
