/*
 * Runs the validity check for a string ID. The string is resolved to a ulong on the first check,
 * cached in _ID until OnExit, and passed to ValidCharacter, which chooses between IsValid and
 * IsInvalid.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class CheckCharacterIsValidByStrID : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("Character ID")]
        [RequiredField]
		public FsmString CharacterID;
		
		public bool everyFrame;
		#endregion

    #region Results
		[ActionSection("Results")]
		public FsmEvent IsValid;
		public FsmEvent IsInvalid;
		#endregion

        /// <summary>
        /// Cached numeric ID. 0 means it is not resolved yet.
        /// </summary>
        ulong _ID;
		#endregion

    #region Methods
        public override void OnExit()
        {
            _ID = 0;
        }

		public override void OnEnter()
		{
			// An empty ID finishes without sending any event. Only OnUpdate-driven checks can
			// reach the IsInvalid branch below.
			if (string.IsNullOrEmpty(CharacterID.Value))
			{
				Finish();
				return;
			}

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
			if (string.IsNullOrEmpty(CharacterID.Value))
			{
				if (!FsmEvent.IsNullOrEmpty(IsInvalid))
				{
					Fsm.Event(IsInvalid);
				}

				return;
			}

            // A result of 0 is retried on the next check. There is no separate zero test, so
            // ValidCharacter receives 0 in that case.
            if (_ID == 0)
            {
                _ID = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);
            }
			
			if (cCharacterManager.ValidCharacter(_ID))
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
