/*
 * Snapshots the dispatcher's settlement flag and its two mode values into FSM outputs in one step,
 * then finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class QueryLevelState : FsmStateAction
    {
        [Tooltip("关卡是否进入结算")]
        [ActionSection("返回值")]
        public FsmBool ChallengeIsSellte;
        [Tooltip("ChallengeMode")]
        public FsmInt ChallengeMode;
        [Tooltip("SellteMode")]
        public FsmInt SellteMode;

        public override void OnEnter()
        {
            ChallengeIsSellte.Value = cGameChiefDispatcher.IsSellte;
            // Both enum modes are exposed as their underlying int values, so FSM comparisons must
            // use those numbers.
            ChallengeMode.Value = (int)cGameChiefDispatcher.Mode;
            SellteMode.Value = (int)cGameChiefDispatcher.SelleteMode;
            Finish();
        }
    }
}
