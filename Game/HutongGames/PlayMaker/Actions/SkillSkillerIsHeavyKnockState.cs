/*
 * Stores whether the skiller is in a heavy knock state, as reported by the skill context, into
 * IsKnockState. With no context the variable is left as it was.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillSkillerIsHeavyKnockState : SkillActionInterface
    {
      [ActionSection( "返回值" )]
      [Tooltip( "" )]
        public FsmBool IsKnockState;

        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                this.IsKnockState.Value = contextData.SkillerIsHeavyKnock();
            }
            this.Finish();
        }
    }
}
