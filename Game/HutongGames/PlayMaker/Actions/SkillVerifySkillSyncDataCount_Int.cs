/*
 * PlayMaker skill action that passes Index to the skill controller context's
 * VerifySkillSyncData_Int and writes the returned bool to IsValid. With no context, IsValid keeps
 * its previous value.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillVerifySkillSyncDataCount_Int : SkillActionInterface
	{
		[Tooltip("")]
		[RequiredField()]
		public FsmInt Index;
		
		
		//-----------------RET
		[ActionSection("返回值")]
		
		[Tooltip("")]
		[RequiredField()]
		public FsmBool IsValid;
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				IsValid.Value = ctrl.VerifySkillSyncData_Int(Index.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
