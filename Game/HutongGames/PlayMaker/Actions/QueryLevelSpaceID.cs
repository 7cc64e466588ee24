/*
 * Copies the dispatcher's current SpaceDataID into the SpaceID output so later FSM actions can
 * branch on the level.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class QueryLevelSpaceID:FsmStateAction
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmInt SpaceID;

        public override void OnEnter()
        {
            SpaceID.Value = cGameChiefDispatcher.SpaceDataID;
            Finish();
        }
    }
}
