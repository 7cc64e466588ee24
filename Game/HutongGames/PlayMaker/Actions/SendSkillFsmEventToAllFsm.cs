/*
 * PlayMaker action that, on entering its state, passes the chosen event's name to the skill
 * controller context's SendSkillEventToAll and then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SendSkillFsmEventToAllFsm : SkillActionInterface
	{
		[RequiredField]
		[Tooltip("Event.")]
		public FsmEvent					sendEvent;

		public override void OnEnter()
		{
			if(!FsmEvent.IsNullOrEmpty(sendEvent))
			{
				SkillControllerContext	skillCOntext	= GetSkillControllerContext();
				if(skillCOntext != null)
				{
					skillCOntext.SendSkillEventToAll( sendEvent.Name );
				}
			}
			
			Finish();
		}
	}
}
