/*
 * Stores the monster type that ArpgAUX reports for a numeric character ID into MonsterType, then
 * finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryChataterMonsterTypeByIntID : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("Character ID")]
        [RequiredField]
		public FsmInt CharacterID;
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
            MonsterType.Value = 0;

           // The ID is cast to ulong, so negative values wrap. The returned type is cast to int so
           // it fits the FSM variable.
           MonsterType.Value = (int)ArpgAUX.QueryCharacterMonsterType((ulong)CharacterID.Value);

           Finish();
        }
        #endregion
    }
}
