/*
 * Starts the context's master-bound camera radial blur with a duration, fade-in time, fade-out
 * time and strength, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayMasterBindCameraRadialBlurEffect: SkillActionInterface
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

        public override void OnEnter()
        {
            // All four float inputs must be set. If any one is None, the action finishes before
            // the context is looked up, so no effect starts.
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
                // The arguments are passed in field order: duration, fade-in, fade-out, strength.
                context.SkillPlayMasterBindCameraRadialBlurEffect(DurationTime.Value, BlurFadeinTime.Value, BlurFadeOutTime.Value, BlurStrength.Value);
            }
            Finish();
        }
    }
}
