/*
 * Converts a string character ID and stores that character's root GameObject, or leaves Root null
 * and IsValid false when the ID is empty or no character matches.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterRootByStrID : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmString CharacterID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmGameObject Root;

        public override void OnEnter()
        {
            // Both outputs are cleared up front, so every early return leaves Root null and
            // IsValid false.
            Root.Value = null;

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
                Root.Value = tCharacter.Root;
            }

            Finish();
            return;
        }
    }
}
