/*
 * Requests direct death for the character named by a string ID after Delay, then finishes in the
 * same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class RequestCharacterDirectDeadByStrID : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("Character ID")]
        [RequiredField]
		public FsmString CharacterID;
		
		[Tooltip("Delay")]
		public FsmFloat Delay;
		#endregion

		#endregion

    #region Methods
		public override void OnEnter()
		{
			// An empty or null ID finishes without sending a request to the manager.
			if (string.IsNullOrEmpty(CharacterID.Value))
			{
				Finish();
				return;
			}

			cCharacterManager.Instance.RequestCharacterDirectDead(CharacterID.Value, Delay.Value);
            Finish();
		}
		#endregion
	}
}
