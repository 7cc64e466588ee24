/*
 * Finds a character across all groups by numeric ID and stores its root GameObject in Root,
 * reporting success through IsValid.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterRootByIntID : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmInt CharacterID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmGameObject Root;

        public override void OnEnter()
        {
            // Root is not reset here, so after a failed lookup it still holds its previous object.
            IsValid.Value = false;
            iCharacterControllerBaseInterface tCharacter = cCharacterManager.GetCharacterInAllGroup((ulong)CharacterID.Value);
            if (tCharacter != null)
            {
                IsValid.Value= true;
                Root.Value = tCharacter.Root;
            }
            Finish();
            return;
        }
    }
}
