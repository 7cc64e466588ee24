/*
 * PlayMaker skill action that reads the Vector3 sync-data count from the skill controller context
 * into Count. When no context is found, Count keeps its previous value rather than becoming 0.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillQuerySkillSyncDataCount_Vector3 : SkillActionInterface
	{
		
		
		//-----------------RET
		[ActionSection("返回值")]
		
		[Tooltip("Data Count")]
		[RequiredField()]
		public FsmInt Count;
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				Count.Value = ctrl.QuerySkillSyncDataCount_Vector3();
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
