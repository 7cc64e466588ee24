/*
 * Asks the skill context to activate another character named by a string ID. An unset or empty ID,
 * or a missing context, finishes without any call; SkilllDeActiveOtherCharacter takes the same
 * input and makes the reverse call.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkilllActiveOtherCharacter : SkillActionInterface
    {
        [RequiredField][Tooltip( "角色ID" )]
        public FsmString CharacterID;
        public override void OnEnter()
        {
            if( this.CharacterID.IsNone )
            {
                this.Finish();
                return;
            }

            if( string.IsNullOrEmpty( this.CharacterID.Value ) )
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();

            if( contextData != null )
            {
                contextData.SkillActiveOtherCharacter( this.CharacterID.Value );
            }

            this.Finish();
        }
    }
}
