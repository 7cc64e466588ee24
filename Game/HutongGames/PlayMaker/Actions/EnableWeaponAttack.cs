/*
 * PlayMaker skill action that turns on the melee weapon attack object through the skill controller
 * context. It works either in a targeted mode with one validated character ID, or in a general
 * mode with an optional hit-once flag, then finishes immediately.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("激活武器绑定Attack Object")]
    public class EnableWeaponAttack : SkillActionInterface
    {
        /// <summary>
        /// 是否指定命中
        /// </summary>
        [Tooltip("启用指定命中目标")]
        public FsmBool HitSpecialID;

        /// <summary>
        /// 指定对象
        /// </summary>
        [Tooltip("指定命中目标ID")]
        public FsmString TargetID;

        [Tooltip("")]
        public FsmBool HitOnce;
        public override void OnEnter()
        {
            string tempTargetID = null;
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                // In targeted mode the ID is passed only if it is non-empty and accepted by
                // cCharacterManager.ValidUniqueIDStr. Otherwise null goes with the same true/false
                // flags, and HitOnce is ignored in this branch.
                if (HitSpecialID.Value)
                {
                    if (false == string.IsNullOrEmpty(TargetID.Value))
                    {
                        if (true == global::cCharacterManager.ValidUniqueIDStr(TargetID.Value))
                        {
                            tempTargetID = TargetID.Value;
                        }
                    }
                    tempContext.EnableMeleeWeaponAttackObject(tempTargetID, true, false);
                }
                else
                {
                    tempContext.EnableMeleeWeaponAttackObject(null, false, HitOnce.Value);
                }
                
            }

            Finish();
        }
    }
}
