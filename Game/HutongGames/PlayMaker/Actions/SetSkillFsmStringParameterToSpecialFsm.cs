/*
 * Sends a named string parameter through the context's SetSkillFsmParameterToSpecialFsm, with the
 * target chosen by the FsmIndicator field, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetSkillFsmStringParameterToSpecialFsm : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Fsm Indicator")]
        public SkillFsmIndicator FsmIndicator;

        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmString Parameter;

        public override void OnEnter()
        {
            // Without a parameter name, nothing is sent. An empty string value is still passed
            // when the name is present.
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
