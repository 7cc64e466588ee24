/*
 * Copies the count of local summons reported by cLocalSummonBattleEntityManager into the Count
 * variable and finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryLocalSummonEntityCount : FsmStateAction
	{
    #region Results
		[ActionSection("返回值")]
		[Tooltip("")]
        [RequiredField]
        public FsmInt Count;
	    #endregion

        #region Methods
        public override void OnEnter()
        {
            Count.Value = cLocalSummonBattleEntityManager.QueryLocalSummonCount;

           Finish();
        }
        #endregion
    }
}
