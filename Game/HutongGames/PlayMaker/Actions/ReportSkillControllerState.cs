/*
 * Disables itself in Awake, so PlayMaker never runs it inside a state.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ReportSkillControllerState : FsmStateAction
    {
        public override void Awake()
        {
            Enabled = false;
        }
    }
}
