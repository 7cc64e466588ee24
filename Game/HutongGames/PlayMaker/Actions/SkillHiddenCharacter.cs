/*
 * Asks the skill context to hide the character, then finishes; SkillShowCharacter makes the
 * reverse call.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillHiddenCharacter : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.HiddenCharacter();
            }
            this.Finish();
        }
    }
}
