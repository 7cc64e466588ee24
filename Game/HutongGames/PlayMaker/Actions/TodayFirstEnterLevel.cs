/*
 * Sets IsFirst from the local player's count for the current space today. A count of 0 or 1 gives
 * true and 2 or more gives false. It then finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class TodayFirstEnterLevel : FsmStateAction
    {
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool IsFirst;

        public override void OnEnter()
        {
            IsFirst.Value =
                (LocalPlayerControler.Instance.GetTodaySpaceCount((uint)cGameChiefDispatcher.SpaceDataID) <= 1);
            Finish();
        }
    }
}
