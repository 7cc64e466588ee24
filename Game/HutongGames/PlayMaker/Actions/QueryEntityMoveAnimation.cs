/*
 * Copies the main controller's character's EntityMoveAnimation into MoveAnimation and finishes.
 * With no character found, MoveAnimation keeps whatever value it held before.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]
    public class QueryEntityMoveAnimation : CharacterActionInterface
    {
        [ActionSection("返回值"), Tooltip("")]
        public FsmString MoveAnimation;

        public override void OnEnter()
        {
            iCharacterControllerBaseInterface LocalCharacter = GetCharacterFromMainController();
            if (LocalCharacter != null)
            {
                MoveAnimation.Value = LocalCharacter.EntityMoveAnimation;
            }
            Finish();
        }
    }

}
