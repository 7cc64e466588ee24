/*
 * Looks up a character by numeric ID and sends ExecSkillIsValid when the character exists and its
 * SkillCanExec flag is set, and ExecSkillIsInvalid in every other case. OnEnter runs one check and
 * finishes unless everyFrame is set; in that case OnUpdate repeats the check each frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class CheckCharacterCanExecSkillByIntID : FsmStateAction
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
		public FsmEvent ExecSkillIsValid;
		public FsmEvent ExecSkillIsInvalid;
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
            // Zero counts as no character, so the manager is not queried for it.
            if (CharacterID.Value == 0)
            {
                if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
                {
                    Fsm.Event(ExecSkillIsInvalid);
                }

                return;
            }

			// The int is cast to ulong, so a negative ID wraps: -1 becomes 18446744073709551615
			// and is looked up as that value.
			iCharacterControllerBaseInterface m = cCharacterManager.GetCharacterInAllGroup((ulong)CharacterID.Value);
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
				// Each event is sent only if it is assigned in the action.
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
