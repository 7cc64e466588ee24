/*
 * PlayMaker skill action that calls StopGhostEffect on the skill controller context, when one is
 * found, and finishes on the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillStopGhostEffect : SkillActionInterface
	{
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				ctrl.StopGhostEffect();
			}
			
			Finish();
			
		}
		#endregion
		
		
		

	}

}
