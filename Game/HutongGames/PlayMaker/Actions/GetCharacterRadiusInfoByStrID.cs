/*
 * Converts a string character ID, looks the character up across all groups and writes its radius,
 * or the configured default with IsValid false when the ID is empty or unknown.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterRadiusInfoByStrID : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmString CharacterID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmFloat Radius;
        public override void OnEnter()
        {
            // Defaults are set before the empty-ID check, so the early return still leaves the
            // default radius in place.
            Radius.Value = CharacterConfigDefine.DefaultCharacterRadius;
            IsValid.Value = false;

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
                Radius.Value = tCharacter.CharacterRadius;
            }

            Finish();
            return;
        }
    }
}
