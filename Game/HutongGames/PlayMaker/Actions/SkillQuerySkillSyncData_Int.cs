/*
 * PlayMaker skill action that reads the int sync-data entry at Index from the skill controller
 * context into Value. Index is passed unchecked, and Value is left unchanged when no context
 * exists.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillQuerySkillSyncData_Int : SkillActionInterface
	{
		[Tooltip("")]
		[RequiredField()]
		public FsmInt Index;
		
		
		//-----------------RET
		[ActionSection("返回值")]
		
		[Tooltip("Return Value")]
		[RequiredField()]
		public FsmInt Value;
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				Value.Value = ctrl.QuerySkillSyncData_Int(Index.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
