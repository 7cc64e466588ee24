/*
 * Tells the skill context to disable manual skill commands, then finishes;
 * SkillEnableManualSkillCommand makes the matching enable call.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillDisableManualSkillCommand : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.DisableManualSkillCommand();
            }
            this.Finish();
        }
    }
}
