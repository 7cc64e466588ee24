/*
 * Switches on the shared NavActionIsActived flag and finishes at once; DeactiveNavAction sets the
 * same flag back to false.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ActiveNavAction : FsmStateActionStringValueFilterBase
    {
        public override void OnEnter()
        {
            ManualAutoPlayModuleManager.NavActionIsActived = true;
            Finish();
        }
    }
}
