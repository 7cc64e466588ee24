/*
 * Copies the global EnableNewUserGuide switch into the IsOpen output and finishes in the same
 * frame, so the FSM can branch on it.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class CheckOpenGuide : FsmStateActionStringValueFilterBase
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmBool IsOpen;

        public override void OnEnter()
        {
            IsOpen.Value = Client.GameStart.EnableNewUserGuide;

            Finish();
        }
    }
}
