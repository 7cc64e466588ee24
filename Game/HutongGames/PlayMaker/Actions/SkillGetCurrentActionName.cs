/*
 * Writes the name of the action currently in the skill context's action sequence into an FSM
 * string. An unset output or a missing context leaves it unchanged.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillGetCurrentActionName : SkillActionInterface
    {
        [ActionSection( "返回值" )]
        [RequiredField]
        public FsmString ActionName;

        public override void OnEnter()
        {
            if( ActionName.IsNone )
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                this.ActionName.Value = contextData.GetCurrentActionSequenceActionName();
            }
            this.Finish();
        }
    }
}
