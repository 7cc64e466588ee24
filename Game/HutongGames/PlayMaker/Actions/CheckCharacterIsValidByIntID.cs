/*
 * Asks the character manager whether a numeric ID names a valid character and sends IsValid or
 * IsInvalid to match. It checks once on entry, or every frame when everyFrame is set.
 */
namespace HutongGames.PlayMaker.Actions
{

	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class CheckCharacterIsValidByIntID : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("Character ID")]
        [RequiredField]
		public FsmInt CharacterID;
		
		public bool everyFrame;
		#endregion

    #region Results
		[ActionSection("Results")]
		public FsmEvent IsValid;
		public FsmEvent IsInvalid;
		#endregion
		#endregion

    #region Methods
		public override void OnEnter()
		{
			Check();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			Check();
		}
		
		private void Check()
		{
			// Zero is not filtered here. Zero and negative IDs, which wrap to large ulong values,
			// go straight to ValidCharacter.
			if (cCharacterManager.ValidCharacter((ulong)CharacterID.Value))
			{
				if (!FsmEvent.IsNullOrEmpty(IsValid))
				{
					Fsm.Event(IsValid);
				}

				return;
			}
			
			if (!FsmEvent.IsNullOrEmpty(IsInvalid))
			{
				Fsm.Event(IsInvalid);
			}
		}
		#endregion
	}
}
