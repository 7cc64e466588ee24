/*
 * Writes the result of the context's SkillerIsLocalRemoteSlave into an FSM bool, then finishes.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class QuerySkillMasterIsRemoteSlave : SkillActionInterface
    {
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool IsRemoteSlave;

        public override void OnEnter()
        {
            // The result is reset first, so it reads false when no context is found.
            IsRemoteSlave.Value = false;
            var context = GetSkillControllerContext();
            if (context != null)
            {
                 IsRemoteSlave.Value = context.SkillerIsLocalRemoteSlave();
            }
            Finish();
        }
    }
}
