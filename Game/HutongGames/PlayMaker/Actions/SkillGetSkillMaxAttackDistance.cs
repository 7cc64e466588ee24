/*
 * Writes the skill context's maximum skill distance to AttackDistance, falling back to
 * SkillControllerContextConfigData.DefaultMaxAttackDis when no context exists, so the output is
 * always set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillGetSkillMaxAttackDistance : SkillActionInterface
    {
        [ActionSection("返回值")][Tooltip("")][RequiredField]
        public FsmFloat AttackDistance;


        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if (contextData != null)
            {
                AttackDistance.Value = contextData.MaxSkillDistance;
            }
            else
            {
                AttackDistance.Value = SkillControllerContextConfigData.DefaultMaxAttackDis;
            }
            this.Finish();
        }
    }
}
