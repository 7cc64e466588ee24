/*
 * Sets the static ForceAutoPlay flag to true on entry and finishes at once; DisableForceAutoPlay
 * sets it back to false.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class EnableForceAutoPlay : FsmStateAction
    {
        public override void OnEnter()
        {
            ManualAutoPlayModuleManager.ForceAutoPlay = true;
            Finish();
            return;
        }
    }
}
