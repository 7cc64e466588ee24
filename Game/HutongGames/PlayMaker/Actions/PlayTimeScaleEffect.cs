/*
 * Starts a time-scale effect with the given length and scale factor through the shared time effect
 * manager, doing nothing if either value is unset, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlayTimeScaleEffect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat Lenght;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat ScaleFactor;

        public override void OnEnter()
        {
            if (Lenght.IsNone)
            {
                Finish();
                return;
            }

            if (ScaleFactor.IsNone)
            {
                Finish();
                return;
            }

            // The action does not wait for the effect to end; it finishes in the same frame.
            TimeEffectManager.Instance.PlayTimeEffect(Lenght.Value, ScaleFactor.Value);
            Finish();
            return;
        }
    }
}
