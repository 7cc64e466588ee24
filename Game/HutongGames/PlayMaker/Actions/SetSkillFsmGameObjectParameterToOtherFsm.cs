/*
 * Passes this FSM's Owner, a parameter name and a GameObject value to the context's
 * SetSkillFsmParameterOther, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SetSkillFsmGameObjectParameterToOtherFsm : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmGameObject Parameter;

        public override void OnEnter()
        {
            // A null or empty parameter name skips the call. A null GameObject value is passed on
            // as it is.
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                SkillControllerContext context = GetSkillControllerContext();
                if (context != null)
                {
                    context.SetSkillFsmParameterOther(this.Fsm.Owner, ParameterName.Value, Parameter.Value);
                }
            }
            Finish();
        }
    }
}
