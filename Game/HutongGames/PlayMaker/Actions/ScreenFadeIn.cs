/*
 * Starts the cover window's flow-in with the given duration and delay, then finishes without
 * waiting for the fade to complete.
 */
namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ScreenFadeIn : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

        public FsmFloat delayTime;

        public override void OnEnter()
        {
            AllWndInstance.Instance.CoverInstance.StartFlowIn(time.Value, delayTime.Value);
            Finish();
            return;
        }
    }
}
