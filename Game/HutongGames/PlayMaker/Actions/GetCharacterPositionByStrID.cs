/*
 * Converts a string character ID to its numeric form, searches all character groups, and writes
 * the character's root position, with IsValid marking success.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterPositionByStrID : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmString CharacterID;
  
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            // Position is not cleared, so callers should read it only when IsValid is true.
            IsValid.Value = false;

            // Null or empty IDs finish early with IsValid false and skip the conversion.
            if (string.IsNullOrEmpty(CharacterID.Value))
            {
                Finish();
                return;
            }

            ulong ID = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);

            iCharacterControllerBaseInterface tCharacter = cCharacterManager.GetCharacterInAllGroup(ID);

            if (tCharacter != null)
            {
                IsValid.Value = true;
                Position.Value = tCharacter.RootPosition;
            }

            Finish();
            return;
        }
    }
}
