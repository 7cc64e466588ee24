/*
 * Starts a motion blur through the context's SkillPlayMotionBlurEffect, then finishes in the same
 * frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayMotionBlurEffect : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmFloat BlurStrength;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat FadeOutSpeed;

        [Tooltip("")]
        public FsmBool EnableBlur;

        [Tooltip("")]
        public FsmBool OnlyManual;

        public override void OnEnter()
        {
            // Only BlurStrength and FadeOutSpeed are required. EnableBlur and OnlyManual are read
            // without a None check.
            if (BlurStrength.IsNone)
            {
                Finish();
                return;
            }
            if (FadeOutSpeed.IsNone)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // The order is strength, enable flag, fade-out speed, manual flag. This differs
                // from the field order, so keep it when editing.
                context.SkillPlayMotionBlurEffect(BlurStrength.Value, EnableBlur.Value, FadeOutSpeed.Value, OnlyManual.Value);
            }
            Finish();
        }
    }
}
