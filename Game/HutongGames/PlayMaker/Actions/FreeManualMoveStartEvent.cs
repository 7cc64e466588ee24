/*
 * Tells the main controller's character to start the free manual move event, then finishes at
 * once; with no character found, it only finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]    
    public class FreeManualMoveStartEvent : CharacterActionInterface
    {
        private iCharacterControllerBaseInterface _character;

        public override void OnEnter()
        {
            _character = GetCharacterFromMainController();
            if (_character != null)
            {
                _character.FreeManualMoveStartEvent();
            }
            Finish();
        }
    }

}
