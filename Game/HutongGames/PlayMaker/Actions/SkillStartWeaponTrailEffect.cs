/*
 * PlayMaker skill action that asks the skill controller context to start the weapon trail when the
 * state is entered, skipping the call if no context exists, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 开启刀光
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillStartWeaponTrailEffect : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempContext.StartWeaponTrail();
            }

            Finish();
        }
    }
}
