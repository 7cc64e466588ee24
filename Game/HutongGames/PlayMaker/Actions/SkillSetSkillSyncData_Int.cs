/*
 * PlayMaker skill action that hands an int to the skill controller context's SetSkillSyncData_Int
 * and stores the index it returns in Index. Without a context, Index is left untouched.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillSetSkillSyncData_Int : SkillActionInterface
	{
		[Tooltip("")]
		[RequiredField()]
		public FsmInt Value;
		
		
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
				Index.Value = ctrl.SetSkillSyncData_Int(Value.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
