/*
 * Passes this FSM's Owner, a parameter name and an int value to the context's
 * SetSkillFsmParameterOther, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetSkillFsmIntParameterToOtherFsm : SkillActionInterface
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [Tooltip("Parameter")]
        [RequiredField]
        public FsmInt Parameter;

        public override void OnEnter()
        {
            // A null or empty parameter name skips the call, but the action still finishes.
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
