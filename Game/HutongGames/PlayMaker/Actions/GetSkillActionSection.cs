/*
 * Copies the int returned by the context's GetSkillActionSection into the ActionSection FSM
 * variable, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("结束技能动作")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class GetSkillActionSection : SkillActionInterface
    {
        [Tooltip("动作段数")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmInt ActionSection;

        public override void OnEnter()
        {
            // The query is skipped when the result variable is None. A missing context leaves the
            // variable unchanged.
            if (ActionSection.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext context = GetSkillControllerContext();
            if (context != null)
            {
                ActionSection.Value = context.GetSkillActionSection();
            }
            Finish();
        }
    }
}
