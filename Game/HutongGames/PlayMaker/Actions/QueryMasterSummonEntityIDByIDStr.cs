/*
 * Reads into IDStr the string ID of the summon at position Indicator among the summons of a master
 * named by a string ID, then finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryMasterSummonEntityIDByIDStr : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("")]
        [RequiredField]
		public FsmString MasterID;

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
            // id starts empty and is passed by ref. If QueryMasterSummonID does not assign it,
            // IDStr ends up as an empty string.
            string id = string.Empty;

            cLocalSummonBattleEntityManager.QueryMasterSummonID(MasterID.Value, Indicator.Value, ref id);

            IDStr.Value = id;

           Finish();
        }
        #endregion
    }
}
