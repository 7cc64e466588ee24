/*
 * Calls the skill context's SkillMuteBGMusic, then finishes at once. With no context nothing is
 * muted.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class StopMuteBGMusic : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.SkillMuteBGMusic();
            }
            this.Finish();
        }
    }
}
