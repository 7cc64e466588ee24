/*
 * Stops one skill instance on the main controller's character by its global unique ID, and passes
 * ExecManualReleaseAction through to the skill module. Every path ends with Finish in OnEnter.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("结束指定技能")]
    public class CharacterStopSkill : CharacterActionInterface
    {
        [RequiredField, Tooltip("全局技能实例ID")]
        public FsmInt SkillUniqueID = null;

        [Tooltip("只释放控制权")]
        public bool ExecManualReleaseAction = false;

        public override void OnEnter()
        {
            // An unset SkillUniqueID ends the action without touching the character.
            if(SkillUniqueID.IsNone == true)
            {
                Finish();
                return;
            }

            iCharacterControllerBaseInterface LocalCharacter = GetCharacterFromMainController();
            if (LocalCharacter != null)
            {
                if(LocalCharacter.SkillExecModule != null)
                {
                    // Nothing is called when there is no character or no skill module.
                    LocalCharacter.SkillExecModule.StopSkill(SkillUniqueID.Value, ExecManualReleaseAction, true);
                }
            }
            Finish();
        }
    }
}
