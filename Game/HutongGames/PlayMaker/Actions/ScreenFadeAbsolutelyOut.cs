/*
 * Triggers the cover HUD's AbsolutelyFlowOut on entry, but only while the cover window is open;
 * otherwise it just finishes. No duration is passed to the call.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ScreenFadeAbsolutelyOut : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

        public FsmFloat delayTime;

        public override void OnEnter()
        {
            if (AllWndInstance.Instance.CoverInstance.IsOpen())
            {
                AllWndInstance.Instance.CoverInstance.HudComp.AbsolutelyFlowOut();
            }

            Finish();
            return;
        }
    }
}
