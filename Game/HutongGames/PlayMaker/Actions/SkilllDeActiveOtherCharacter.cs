/*
 * Asks the skill context to deactivate another character given by a string ID, mirroring
 * SkilllActiveOtherCharacter. An unset or empty ID or a missing context finishes with no call
 * made.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkilllDeActiveOtherCharacter : SkillActionInterface
    {
        [RequiredField][Tooltip("角色ID")]
        public FsmString CharacterID;
        public override void OnEnter()
        {
            if (this.CharacterID.IsNone)
            {
                this.Finish();
                return;
            }

            if (string.IsNullOrEmpty(this.CharacterID.Value))
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();

            if (contextData != null)
            {
                contextData.SkillDeActiveOtherCharacter(this.CharacterID.Value);
            }

            this.Finish();
        }
    }
}
