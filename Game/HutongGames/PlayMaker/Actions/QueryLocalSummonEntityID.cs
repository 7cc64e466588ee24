/*
 * Reads the string ID of the local summon selected by Indicator into IDStr and finishes in the
 * same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryLocalSummonEntityID : FsmStateAction
	{
		#region Feilds

    #region Inputs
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
            // id starts empty and is passed by ref. If QueryLocalSummonID does not assign it,
            // IDStr is set to an empty string.
            string id = string.Empty;

            cLocalSummonBattleEntityManager.QueryLocalSummonID(Indicator.Value, ref id);

            IDStr.Value = id;

           Finish();
        }
        #endregion
    }
}
