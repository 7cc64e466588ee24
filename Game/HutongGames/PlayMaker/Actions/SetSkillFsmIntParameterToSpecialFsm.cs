/*
 * Sends a named int parameter through the context's SetSkillFsmParameterToSpecialFsm, with the
 * target chosen by the FsmIndicator field, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetSkillFsmIntParameterToSpecialFsm : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Fsm Indicator")]
        public SkillFsmIndicator FsmIndicator;

        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [Tooltip("Parameter")]
        [RequiredField]
        public FsmInt Parameter;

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
