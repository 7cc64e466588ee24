/*
 * Passes this FSM's Owner, a parameter name and a string value to the context's
 * SetSkillFsmParameterOther, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SetSkillFsmStringParameterToOtherFsm : SkillActionInterface
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmString Parameter;

        public override void OnEnter()
        {
            // Only the name is checked. An empty string value is still sent when the name is
            // present.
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
