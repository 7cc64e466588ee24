/*
 * Tells the skill controller context to disable the release action on manual stop, then finishes
 * at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillDisableReleaseActionInManualStopSkill : SkillActionInterface
    {
        public override void OnEnter()
        {
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.DisableReleaseActionInManualStop();
            }
            Finish();
        }
    }
}
