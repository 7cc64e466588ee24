/*
 * Sends a manual move command with a target position to the skill controller context, then
 * finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillManualMoveCommand : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 MoveTo;

        public override void OnEnter()
        {
            // A None target ends the action without issuing a move.
            if (MoveTo.IsNone)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.SkillManualMoveCommand(MoveTo.Value);
            }
            Finish();
        }
    }
}
