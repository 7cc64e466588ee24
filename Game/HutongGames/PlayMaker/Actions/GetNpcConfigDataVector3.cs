/*
 * Reads a Vector3 from the skill controller context's GetNpcConfigDataVector3 into an FSM
 * variable, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetNpcConfigDataVector3 : SkillActionInterface
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            // With no output variable bound, nothing is read. With no context, the variable keeps
            // its old value.
            if (Position.IsNone)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                Position.Value = context.GetNpcConfigDataVector3();
            }
            Finish();
        }
    }
}
