/*
 * PlayMaker skill action that calls the skill controller context's SwicthOnWeapon on entry when a
 * context exists, then finishes immediately, holding no state.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 开启武器 
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("开启武器")]
    public class SwitchOnWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempContext.SwicthOnWeapon();
            }

            Finish();
        }
    }
}
