/*
 * Requests direct death for the character with the given numeric ID after Delay, then finishes at
 * once.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class RequestCharacterDirectDeadByIntID : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("Character ID")]
        [RequiredField]
		public FsmInt CharacterID;
		
		[Tooltip("Delay")]
		public FsmFloat Delay;
		#endregion

		#endregion

    #region Methods
		public override void OnEnter()
		{
			// The int ID is cast to ulong, so a negative value wraps to a very large ID.
			cCharacterManager.Instance.RequestCharacterDirectDead((ulong)CharacterID.Value, Delay.Value);
            Finish();
		}
		#endregion
	}
}
