/*
 * Writes into HidenState whether the character manager reports the character with the string
 * CharacterID as hidden, then finishes in the same frame, without looking up the main controller's
 * character.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]    
    public class CharacterIsHidenByStrID : CharacterActionInterface
    {
        [ActionSection("参数"), RequiredField, Tooltip("")]
        public FsmString CharacterID;

        [RequiredField, ActionSection("返回值"), Tooltip("")]
        public FsmBool HidenState;

        public override void OnEnter()
        {                   
            HidenState.Value = cCharacterManager.CharacterIsHiden(CharacterID.Value);
            Finish();
        }
    }

}
