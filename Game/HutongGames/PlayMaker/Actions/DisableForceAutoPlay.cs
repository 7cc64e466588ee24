/*
 * Clears the static ForceAutoPlay flag on entry and finishes in the same frame, undoing what
 * EnableForceAutoPlay sets.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisableForceAutoPlay : FsmStateAction
    {
        public override void OnEnter()
        {
            ManualAutoPlayModuleManager.ForceAutoPlay = false;
            Finish();
            return;
        }
    }
}
