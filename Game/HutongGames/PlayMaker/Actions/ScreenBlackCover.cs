/*
 * Switches the shared screen cover to black through its Black call on entry and finishes in the
 * same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ScreenBlackCover : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

        public FsmFloat delayTime;

        public override void OnEnter()
        {
            AllWndInstance.Instance.CoverInstance.Black();
            Finish();
            return;
        }
    }
}
