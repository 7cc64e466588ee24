/*
 * Tells the main controller's character to shut down its knock action, then finishes at once; with
 * no character found, it only finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]
    public class ShutdownKnockAction : CharacterActionInterface
    {
        private iCharacterControllerBaseInterface _character;

        public override void OnEnter()
        {
            _character = GetCharacterFromMainController();
            if (_character != null)
            {
                _character.ShutdownKnockAction();
            }
            Finish();
        }
    }

}
