/*
 * PlayMaker skill action that reads the string sync-data entry at Index from the skill controller
 * context into Value. Index is passed unchecked, and Value is left unchanged when no context
 * exists.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillQuerySkillSyncData_String : SkillActionInterface
	{
		[Tooltip("")]
		[RequiredField()]
		public FsmInt Index;
		
		
		//-----------------RET
		[ActionSection("返回值")]
		[Tooltip("Return Value")]
		[RequiredField()]
		public FsmString Value;
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				Value.Value = ctrl.QuerySkillSyncData_String(Index.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
