/*
 * Copies the context's SkillIsManualMode property into an FSM bool, then finishes.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillIsManualFiredMode : SkillActionInterface
    {
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool IsManualMode;

        public override void OnEnter()
        {
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // Without a context, the output keeps its previous value rather than being reset.
                IsManualMode.Value = context.SkillIsManualMode;
            }
            Finish();
        }
    }
}
