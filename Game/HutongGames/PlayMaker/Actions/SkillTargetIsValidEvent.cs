/*
 * Sends ValidEvent or InvalidEvent depending on the skill context's target validity check, then
 * finishes. With no context neither event is sent and the action just finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillTargetIsValidEvent : SkillActionInterface
    {
        [Tooltip( "有效!" )]
        public FsmEvent ValidEvent;
        [Tooltip( "无效!" )]
        public FsmEvent InvalidEvent;

        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                if( contextData.SkillTargetValid() )
                {
                    this.Fsm.Event( this.ValidEvent );
                }
                else
                {
                    this.Fsm.Event( this.InvalidEvent );
                }
            }
            this.Finish();
        }
    }
}
