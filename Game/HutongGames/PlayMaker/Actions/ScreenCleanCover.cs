/*
 * Clears the shared screen cover through its Clean call on entry and finishes in the same frame;
 * it is the counterpart of ScreenBlackCover.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ScreenCleanCover : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

        public FsmFloat delayTime;

        public override void OnEnter()
        {
            AllWndInstance.Instance.CoverInstance.Clean();
            Finish();
            return;
        }
    }
}
