/*
 * Like the send-to-all action, but calls SendSkillEventToOther with this FSM's owner object and
 * the event name; with an empty event or no context it just finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SendSkillFsmEventToAllOtherFsm : SkillActionInterface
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
					skillCOntext.SendSkillEventToOther( Fsm.Owner, sendEvent.Name );
				}
			}
			
			Finish();
		}
	}
}
