/*
 * Starts a time-scale effect with an extra recovery length through the time effect manager, and
 * makes the call only when all three float inputs are set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlayTimeScaleEffectWithRecover : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat Lenght;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat ScaleFactor;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat RecoverLenght;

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

            if (RecoverLenght.IsNone)
            {
                Finish();
                return;
            }

            // This calls the three-argument form; PlayTimeScaleEffect uses the two-argument form,
            // which takes no recovery length.
            TimeEffectManager.Instance.PlayTimeEffect(Lenght.Value, ScaleFactor.Value, RecoverLenght.Value);
            Finish();
            return;
        }
    }
}
