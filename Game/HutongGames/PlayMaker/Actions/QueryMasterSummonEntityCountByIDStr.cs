/*
 * Writes the number of summons reported for a master named by a string ID into Count, then
 * finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryMasterSummonEntityCountByIDStr : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("")]
        [RequiredField]
		public FsmString MasterID;
		#endregion

    #region Results
		[ActionSection("返回值")]
		[Tooltip("")]
        [RequiredField]
        public FsmInt Count;
	    #endregion
		#endregion

        #region Methods
        public override void OnEnter()
        {
            // The string is passed to the manager's string overload without an emptiness check
            // here.
            Count.Value = cLocalSummonBattleEntityManager.QueryMasterSummonCount(MasterID.Value);

           Finish();
        }
        #endregion
    }
}
