/*
 * Asks the skill controller context to stop the playing movie, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillStopCharacterMovie : SkillActionInterface
    {
        public override void OnEnter()
        {
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.SkillStopCameraMovie();
            }
            Finish();
        }
    }
}
