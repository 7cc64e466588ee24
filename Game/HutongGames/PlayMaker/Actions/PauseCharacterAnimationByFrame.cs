/*
 * Asks the skill context to pause the character's animation for a given number of frames, then
 * finishes at once.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class PauseCharacterAnimationByFrame : SkillActionInterface
    {
        [RequiredField][Tooltip( "暂停帧数" )]
        public FsmInt PauseFrameCount = null;

        public override void OnEnter()
        {
            if( PauseFrameCount.IsNone )
            {
                this.Finish();
                return;
            }

            // Zero or negative counts are ignored, so the smallest pause that reaches the context
            // is one frame.
            if( PauseFrameCount.Value < 1 )
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.PauseCharacterAnimation( PauseFrameCount.Value );
            }

            this.Finish();
        }
    }
}
