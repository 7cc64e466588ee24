/*
 * PlayMaker skill action that calls SwitchOffWeapon on the skill controller context when entered,
 * if one is available, then finishes in the same call.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("关闭武器")]
    public class SwitchOffWeapon : SkillActionInterface
    {
        
        public override void OnEnter()
        {
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempContext.SwitchOffWeapon();
            }

            Finish();
        }
    }
}
