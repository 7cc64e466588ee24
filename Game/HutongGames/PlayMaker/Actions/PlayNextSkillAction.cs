/*
 * Asks the skill controller context to play its next skill action and finishes at once. With no
 * context, it only finishes.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class PlayNextSkillAction : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext context = GetSkillControllerContext();
            if (context != null)
            {
                context.PlayNextSkillAction();
            }
            Finish();
        }
    }
}
