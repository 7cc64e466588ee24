/*
 * Sets whether the cover HUD ignores time scale. The value is applied only while the cover window
 * is open; otherwise the action finishes with no change.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SetScreenIgnoreTimeScale : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmBool IgnoreTimeScale;
        public override void OnEnter()
        {
            if (AllWndInstance.Instance.CoverInstance.IsOpen())
            {
                AllWndInstance.Instance.CoverInstance.HudComp.IgnoreTimeScale = IgnoreTimeScale.Value;
            }

            Finish();
            return;
        }
    }
}
