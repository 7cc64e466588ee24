/*
 * Starts a radial blur through the context's SkillPlayRadialBlurEffect with a duration, fades,
 * strength and a manual-only flag, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayRadialBlurEffect : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmFloat DurationTime;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat BlurFadeinTime;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat BlurFadeOutTime;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat BlurStrength;

        [Tooltip("")]
        public FsmBool OnlyManual;

        public override void OnEnter()
        {
            // Each of the four timing and strength floats must be set. If any is None, the action
            // ends before the context is fetched.
            if (DurationTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurFadeinTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurFadeOutTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurStrength.IsNone)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // OnlyManual is not checked for None and is passed last, after the four floats in
                // field order.
                context.SkillPlayRadialBlurEffect(DurationTime.Value, BlurFadeinTime.Value, BlurFadeOutTime.Value, BlurStrength.Value, OnlyManual.Value);
            }
            Finish();
        }
    }
}
