/*
 * PlayMaker skill action that calls the skill controller context's StopWeaponTrail on entry, skips
 * the call if the context is null, and finishes immediately.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// 关闭刀光
	/// </summary>
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
    public class SkillStopWeaponTrailEffect : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempContext.StopWeaponTrail();
            }

            Finish();
        }
    }
}
