/*
 * Stores the monster type that ArpgAUX reports for a string character ID into MonsterType, then
 * finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryChataterMonsterTypeByStrID : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("Character ID")]
        [RequiredField]
		public FsmString CharacterID;
		#endregion

    #region Results
		[ActionSection("返回值")]
        [RequiredField]
        public FsmInt MonsterType;
	    #endregion
		#endregion

        #region Methods
        public override void OnEnter()
        {
            // 0 is written first so that an empty ID leaves MonsterType at 0 rather than at a
            // value from an earlier run.
            MonsterType.Value = 0;
			if (string.IsNullOrEmpty(CharacterID.Value))
			{
                Finish();
				return;
			}

           MonsterType.Value = (int)ArpgAUX.QueryCharacterMonsterType(CharacterID.Value);

           Finish();
        }
        #endregion
    }
}
