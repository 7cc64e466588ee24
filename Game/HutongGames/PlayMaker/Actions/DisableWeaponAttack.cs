/*
 * PlayMaker skill action that, on entering its state, asks the skill controller context to disable
 * the melee weapon attack object, then finishes at once.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("关闭武器绑定Attack Object")]
    public class DisableWeaponAttack : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempContext.DisableMeleeWeaponAttackObject();
            }

            Finish();
        }
    }
}
