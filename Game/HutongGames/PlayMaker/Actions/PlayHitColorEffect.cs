/*
 * Asks the main controller's character's hit receiver to play its hit colour effect, then
 * finishes; with no character or no hit receiver, it only finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"),  Tooltip("播放受击颜色特效")]
    public class PlayHitColorEffect : CharacterActionInterface
    {
        public override void OnEnter()
        {
            iCharacterControllerBaseInterface LocalCharacter = GetCharacterFromMainController();
            if (LocalCharacter != null)
            {
                if (LocalCharacter.HitedReceiverAgent != null)
                {
                    LocalCharacter.HitedReceiverAgent.PlayHitColorEffect();
                }
            }
            Finish();
        }
    }

}
