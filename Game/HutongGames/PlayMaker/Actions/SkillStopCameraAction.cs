/*
 * Asks the skill controller context to stop its camera action, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillStopCameraAction : SkillActionInterface
    {
        public override void OnEnter()
        {
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.StopCameraAction();
            }
            Finish();
        }
    }
}
