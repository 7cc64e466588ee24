/*
 * Requests direct death, with the given Delay, for each living character in the trigger group
 * chosen by GroupID. It finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class RequestCharacterDirectDeadByGroupID : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("Group ID")]
        [RequiredField]
		public FsmInt GroupID;
		
		[Tooltip("Delay")]
		public FsmFloat Delay;
		#endregion

		#endregion

    #region Methods
		public override void OnEnter()
		{
			System.Collections.Generic.List<iCharacterControllerBaseInterface> group = cCharacterManager.GetTriggerGroup(GroupID.Value);
			// A null group and an empty group both finish without making any request.
			if (group == null)
			{
                Finish();
				return;
			}
			
			if (group.Count == 0)
			{
                Finish();
				return;
			}
			
			iCharacterControllerBaseInterface cc;
			for (int i = 0; i < group.Count; ++i)
			{
				cc = group[i];
				// Null slots and characters already dead are skipped, so requests go only to live
				// members, each under its own ID.
				if (cc == null)
				{
					continue;
				}
				
				if (cc.IsDead)
				{
					continue;
				}
				
				cCharacterManager.Instance.RequestCharacterDirectDead(cc.ID, Delay.Value);
			}
			Finish();
		}
		#endregion
	}
}
