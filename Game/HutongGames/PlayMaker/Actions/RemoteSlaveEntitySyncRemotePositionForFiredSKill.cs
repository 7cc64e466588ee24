/*
 * Passes the skill template and the target ID string to the main controller's character so it
 * syncs a remote slave entity's position for a fired skill. It then finishes. SkillTargetIDStr is
 * not required and is passed as it stands.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]
    public class RemoteSlaveEntitySyncRemotePositionForFiredSKill : CharacterActionInterface
    {
        [RequiredField, Tooltip("")]
        public FsmInt SkillTemplate;

        [Tooltip("")]
        public FsmString SkillTargetIDStr;

        public override void OnEnter()
        {
            iCharacterControllerBaseInterface Interface = GetCharacterFromMainController();
            if (Interface != null)
            {
                Interface.RemoteSlaveEntitySyncRemotePositionForFireSkill(SkillTemplate.Value, SkillTargetIDStr.Value);
            }
            Finish();
        }
    }

}
