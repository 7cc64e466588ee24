/*
 * Tells the skill context to resume the character's animation, the counterpart of the pause
 * action. Without a context it simply finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class ResumeCharacterAnimation : SkillActionInterface
    {
        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.ResumeCharacterAnimation();
            }
            this.Finish();
        }
    }
}
