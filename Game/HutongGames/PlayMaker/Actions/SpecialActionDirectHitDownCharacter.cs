/*
 * Finds a character by string ID through cCharacterManager, searching all groups. If it exists and
 * AvailableTarget is true, its hit receiver responds with a hit-down event toward LookAtPosition.
 * It finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_SpecialAction")]
    [Tooltip("")]
    public class SpecialActionDirectHitDownCharacter : FsmStateAction
    {
        [RequiredField,Tooltip("Character ID")]
        public FsmString CharacterID;
        [RequiredField,Tooltip("")]
        public FsmVector3 LookAtPosition;
        [RequiredField,Tooltip("")]
        public FsmBool ExecLookAtAction;
        public override void OnEnter()
        {
            // An empty or null ID ends the action before any lookup.
            if (string.IsNullOrEmpty(CharacterID.Value)) { Finish(); return; }
            ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);
            iCharacterControllerBaseInterface IBI = cCharacterManager.GetCharacterInAllGroup(id);
            if (IBI != null && IBI.AvailableTarget)
                IBI.HitedReceiverAgent.RespondSkillHitDownEvent(LookAtPosition.Value, null, ExecLookAtAction.Value);
            Finish();
        }
    }
}
