/*
 * Registers HP notification on the skill context when the action is entered; SkillEndNotifiyHP
 * makes the matching unregister call.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillBeginNotifiyHP : SkillActionInterface
    {

        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if (contextData != null)
            {
                contextData.RegisterHPNotifiy();
            }
            this.Finish();
        }
    }
}
