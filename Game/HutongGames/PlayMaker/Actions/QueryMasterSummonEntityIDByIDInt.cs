/*
 * Reads into IDStr the string ID of the summon at position Indicator among the summons of a
 * numerically identified master, then finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryMasterSummonEntityIDByIDInt : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("")]
        [RequiredField]
		public FsmInt MasterID;

		[Tooltip("")]
        [RequiredField]
		public FsmInt Indicator;
		#endregion

    #region Results
		[ActionSection("返回值")]
		[Tooltip("")]
        [RequiredField]
        public FsmString IDStr;
	    #endregion
		#endregion

        #region Methods
        public override void OnEnter()
        {
            // id starts empty and is passed by ref. If the manager leaves it untouched, IDStr
            // becomes an empty string. The master ID cast to ulong wraps negative values.
            string id = string.Empty;

            cLocalSummonBattleEntityManager.QueryMasterSummonID((ulong)MasterID.Value, Indicator.Value, ref id);

            IDStr.Value = id;

           Finish();
        }
        #endregion
    }
}
