/*
 * Sets the character's PhysicsPushedState while the state is active.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]    
    public class IdleState : CharacterActionInterface
	{
        private iCharacterControllerBaseInterface _character;

        public override void OnEnter()
        {
            _character = GetCharacterFromMainController();
            if (_character != null)
            {
                _character.PhysicsPushedState = true;
            }
            Finish();
        }

        /// <summary>
        /// Uses the reference stored in OnEnter, so the flag is cleared on the same character even
        /// though the action finished long before.
        /// </summary>
        public override void OnExit()
        {     
            if (_character!=null)
            {
                _character.PhysicsPushedState = false;
            }
        }
        
	}

}
