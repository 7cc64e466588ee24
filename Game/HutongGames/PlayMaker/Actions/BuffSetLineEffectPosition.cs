/*
 * Moves an existing line effect object to new start and end points through the buff controller
 * context. It takes a GameObject, for example one stored by the line create or line play actions,
 * and makes one call before finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("")]
    public class BuffSetLineEffectPosition : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject LineEffectObject;

        [Tooltip("")]
        [RequiredField]
        public FsmVector3 StartPosition;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 EndPosition;
         
        public override void OnEnter()
        {
            // A None or null object, or either endpoint left unset, finishes without calling the
            // context.
            if (LineEffectObject.IsNone)
            {
                Finish();
                return;
            }

            if(LineEffectObject.Value == null)
            {
                Finish();
                return;
            }

            if (StartPosition.IsNone)
            {
                Finish();
                return;
            }

            if (EndPosition.IsNone)
            {
                Finish();
                return;
            }
            // Without a buff controller context nothing is moved, but the action still finishes.
            var bccontext = this.GetBuffControllerContext();
            if (bccontext != null)
            {
                // Start and end are forwarded as given, with no conversion or clamping here.
                bccontext.SetLineEffectPosition(LineEffectObject.Value,StartPosition.Value,EndPosition.Value);
            }

            Finish();
        }
    }
}
