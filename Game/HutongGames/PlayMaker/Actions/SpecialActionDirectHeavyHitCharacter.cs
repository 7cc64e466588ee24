/*
 * Finds a character by string ID through cCharacterManager, searching all groups. If it exists and
 * AvailableTarget is true, its hit receiver responds with a heavy hit toward LookAtPosition, using
 * the given knock-up height and knock-back distance. It finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_SpecialAction")]
    [Tooltip("")]
    public class SpecialActionDirectHeavyHitCharacter : FsmStateAction
    {
        [RequiredField,Tooltip("Character ID")]
        public FsmString CharacterID;
        [RequiredField,Tooltip("")]
        public FsmVector3 LookAtPosition;
        [RequiredField,Tooltip("")]
        public FsmFloat KnockUpHeight;
        [RequiredField,Tooltip("")]
        public FsmFloat KnockBackDistance;
        [RequiredField,Tooltip("")]
        public FsmBool ExecLookAtAction;
        public override void OnEnter()
        {
            // An empty or null ID ends the action before any lookup.
            if (string.IsNullOrEmpty(CharacterID.Value)) { Finish(); return; }
            ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);
            iCharacterControllerBaseInterface IBI = cCharacterManager.GetCharacterInAllGroup(id);
            // The hit is skipped unless at least one distance is positive. For example, height 0
            // with distance 2 still hits, but both at 0 do nothing.
            if (IBI != null && IBI.AvailableTarget && (KnockUpHeight.Value > 0 || KnockBackDistance.Value > 0))
                IBI.HitedReceiverAgent.RespondSkillHeavyHitEvent(LookAtPosition.Value, KnockUpHeight.Value, KnockBackDistance.Value, null, ExecLookAtAction.Value);
            Finish();
        }
    }
}
