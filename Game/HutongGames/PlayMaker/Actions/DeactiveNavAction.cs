/*
 * Clears the shared NavActionIsActived flag that ActiveNavAction sets, then finishes in the same
 * frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class DeactiveNavAction : FsmStateActionStringValueFilterBase
    {
        public override void OnEnter()
        {
            ManualAutoPlayModuleManager.NavActionIsActived = false;
            Finish();
        }
    }
}
