/*
 * Moves the attacker to a given world position through the skill context. An unset Position or a
 * missing context finishes without moving anything.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillSetCharacterPosition : SkillActionInterface
    {
        [RequiredField][Tooltip( "目标坐标" )]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            if( Position.IsNone )
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.SetAttackerPosition( this.Position.Value );
            }
            this.Finish();
        }
    }
}
