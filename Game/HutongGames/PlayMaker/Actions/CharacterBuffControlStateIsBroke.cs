/*
 * On entering the state, tells the main controller's character that its buff control state is
 * broken, skipping this when no character is found, then finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character_HitEventControl"), Tooltip("")]
    public class CharacterBuffControlStateIsBroke : CharacterActionInterface
    {
        public override void OnEnter()
        {
            iCharacterControllerBaseInterface local = GetCharacterFromMainController();
            if (local != null)
            {
                local.BattleMasterBuffControlStateIsBroke();
            }
            Finish();
        }
    }

}
