/*
 * Asks the skill context to show the character again, the reverse of SkillHiddenCharacter, and
 * finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillShowCharacter : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.ShowCharacter();
            }
            this.Finish();
        }
    }
}
