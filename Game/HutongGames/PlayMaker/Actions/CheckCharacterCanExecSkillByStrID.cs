/*
 * Runs the same skill-readiness check as the numeric variant, but names the character by a string
 * ID. The string is resolved to a ulong once and cached in _ID. OnExit clears the cache, so every
 * entry into the state resolves the ID again.
 */
namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Aux")]
    public class CheckCharacterCanExecSkillByStrID : FsmStateAction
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
		public FsmEvent ExecSkillIsValid;
		public FsmEvent ExecSkillIsInvalid;
		#endregion

        /// <summary>
        /// Cached numeric ID. 0 means it is not resolved yet or the string matched nothing.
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
			// An empty ID finishes at once without sending either event, even though Check would
			// send ExecSkillIsInvalid for the same input.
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
                if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
                {
                    Fsm.Event(ExecSkillIsInvalid);
                }

                return;
            }

            // Resolution is retried on each check while the result is 0. Once it is nonzero, a
            // change to CharacterID is not picked up until OnExit resets _ID.
            if (_ID == 0)
            {
                _ID = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);
            }

			if (_ID == 0)
			{
				if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
				{
					Fsm.Event(ExecSkillIsInvalid);
				}

				return;
			}

			iCharacterControllerBaseInterface m = cCharacterManager.GetCharacterInAllGroup(_ID);
			if (m == null)
			{
				if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
				{
					Fsm.Event(ExecSkillIsInvalid);
				}
				return;
			}

			if (m.SkillCanExec)
			{
				if (!FsmEvent.IsNullOrEmpty(ExecSkillIsValid))
				{
					Fsm.Event(ExecSkillIsValid);
				}
				return;
			}
			
			if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
			{
				Fsm.Event(ExecSkillIsInvalid);
			}
		}
		#endregion
	}
}
