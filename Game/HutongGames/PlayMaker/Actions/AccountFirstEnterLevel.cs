/*
 * Sets IsFirst from the local player's all-time entry count for the current space. A count of 0 or
 * 1 gives true and 2 or more gives false. It then finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class AccountFirstEnterLevel:FsmStateAction
    {
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool IsFirst;

        public override void OnEnter()
        {
            IsFirst.Value =
                (LocalPlayerControler.Instance.GetTotalSpaceCount((uint) cGameChiefDispatcher.SpaceDataID) <= 1);
            Finish();
        }
    }
}
