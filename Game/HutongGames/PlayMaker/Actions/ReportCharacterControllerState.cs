/*
 * Awake turns the action off, and OnEnter does nothing but finish, so it never acts on the
 * character.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]    
    public class ReportCharacterControllerState : CharacterActionInterface
	{        
        public override void Awake()
        {
            Enabled = false;
        }

        public override void OnEnter()
        {
            Finish();
        }
	}

}
