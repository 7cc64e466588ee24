/*
 * Passes blur strength, the enable flag and the fade-out speed to the main camera manager's motion
 * blur on entry, skipping the call when either required float is unset.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlayMotionBlurEffect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurStrength;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat FadeOutSpeed;

        [Tooltip("")]
        public FsmBool EnableBlur;
        public override void OnEnter()
        {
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

            // The argument order differs from the field order: strength, then enable flag, then
            // fade speed.
            cMainCameraManager.Instance.PlayMotionBlurEffect(BlurStrength.Value, EnableBlur.Value, FadeOutSpeed.Value);
            Finish();
            return;
        }
    }
}
