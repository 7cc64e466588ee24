/*
 * Sends a named float parameter through the context's SetSkillFsmParameterToSpecialFsm, with the
 * target chosen by the FsmIndicator field, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SetSkillFsmFloatParameterToSpecialFsm : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Fsm Indicator")]
        public SkillFsmIndicator FsmIndicator;

        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmFloat Parameter;

        public override void OnEnter()
        {
            // Without a parameter name, nothing is sent. The indicator and value are not checked
            // before the call.
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                SkillControllerContext context = GetSkillControllerContext();
                if (context != null)
                {
                    context.SetSkillFsmParameterToSpecialFsm(FsmIndicator, ParameterName.Value, Parameter.Value);
                }
            }
            Finish();
        }
    }
}
