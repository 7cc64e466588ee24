/*
 * Tells the skill context to enable manual skill commands, then finishes. With no context it does
 * nothing but finish.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillEnableManualSkillCommand : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.EnableManualSkillCommand();
            }
            this.Finish();
        }
    }
}
