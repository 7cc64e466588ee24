/*
 * Stores the result of the context's IsManualControlMode in an FSM bool and finishes. With no
 * context, the bool is left unchanged.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillMasterIsManualControlMode : SkillActionInterface
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool ManualControlMode;

        public override void OnEnter()
        {
            var context = GetSkillControllerContext();
            if (context != null)
            {
                ManualControlMode.Value = context.IsManualControlMode();
            }
            Finish();
        }
    }
}
