/*
 * Unregisters HP notification on the skill context, undoing SkillBeginNotifiyHP, and finishes
 * immediately either way.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillEndNotifiyHP : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if (contextData != null)
            {
                contextData.UnRegisterHPNotifiy();
            }
            this.Finish();
        }
    }
}
