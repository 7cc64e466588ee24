/*
 * Calls the skill context's SkillUnMuteBGMusic, undoing the mute from StopMuteBGMusic, then
 * finishes. Without a context nothing changes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class StopUnMuteBGMusic : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.SkillUnMuteBGMusic();
            }
            this.Finish();
        }
    }
}
