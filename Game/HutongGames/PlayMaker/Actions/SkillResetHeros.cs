/*
 * Asks the skill controller context to reset hero positions for one group id, then finishes in the
 * same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillResetHeros : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt GroupID;

        public override void OnEnter()
        {
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // GroupID is passed without a None or range check.
                context.ResetHerosPosition(GroupID.Value);
            }
            Finish();
        }
    }
}
