/*
 * Tells the skill controller context to enable manual commands, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillEnableManualCommand : SkillActionInterface
    {
        public override void OnEnter()
        {
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.EnableManualCommand();
            }
            Finish();
        }
    }
}
