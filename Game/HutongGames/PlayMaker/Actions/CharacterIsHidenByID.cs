/*
 * Writes into HidenState whether the character manager reports the character with the numeric
 * CharacterID as hidden, then finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]    
    public class CharacterIsHidenByID : CharacterActionInterface
    {
        [ActionSection("参数"), RequiredField, Tooltip("")]
        public FsmInt CharacterID;

        [RequiredField, ActionSection("返回值"), Tooltip("")]
        public FsmBool HidenState;

        public override void OnEnter()
        {            
            // The int is cast to ulong, so in an unchecked context a negative ID such as -1
            // becomes 18446744073709551615.
            HidenState.Value = cCharacterManager.CharacterIsHiden((ulong)CharacterID.Value);
            Finish();
        }
    }

}
