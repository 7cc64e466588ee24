/*
 * Asks the skill controller context to switch character skin meshes by name, one to deactivate and
 * one to activate, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillActiveCharacterSkinMesh : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString ActiveSkinMesh;

        [Tooltip("")]
        [RequiredField]
        public FsmString DeactiveSkinMesh;

        public override void OnEnter()
        {
            // Both names must be non-empty. If either is missing, the action finishes without
            // switching anything.
            if (string.IsNullOrEmpty(ActiveSkinMesh.Value))
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(DeactiveSkinMesh.Value))
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // The deactivated name goes first and the activated name second, the reverse of
                // the field order.
                context.SkillActivedSkinMesh(DeactiveSkinMesh.Value, ActiveSkinMesh.Value);
            }
            Finish();
        }
    }
}
