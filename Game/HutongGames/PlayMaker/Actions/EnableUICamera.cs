/*
 * Passes the Parameter boolean unchanged to UIFrameCheck.EnableUICamera and finishes in the same
 * frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class EnableUICamera : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmBool Parameter;
        public override void OnEnter()
        {
            UIFrameCheck.EnableUICamera(Parameter.Value);
            Finish();
        }
    }
}
