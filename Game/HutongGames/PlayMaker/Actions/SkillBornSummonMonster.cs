/*
 * Asks the skill context to spawn a summoned monster at BornPosition facing BornDirect, then
 * finishes at once. With no context, nothing is spawned and the action just finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillBornSummonMonster : SkillActionInterface
    {
        [RequiredField][Tooltip( "" )]
        public FsmVector3 BornPosition;

        [RequiredField][Tooltip( "" )]
        public FsmFloat BornDirect;

        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.BornSummonMonster( BornPosition.Value, BornDirect.Value );
            }
            this.Finish();
        }
    }
}
