/*
 * Tells the skill controller context to stop the skill action manually, then finishes in the same
 * frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("结束技能动作")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class StopSkillActionManual : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext context = GetSkillControllerContext();
            if (context != null)
            {
                context.StopSkillActionManual();
            }
            Finish();
        }
    }
}
