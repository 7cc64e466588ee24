/*
 * Asks the skill context whether the skiller has the buff template group at BuffIdx and stores the
 * answer in Verify. BuffIdx is passed as is, with no range check here; an unset Verify or a
 * missing context leaves Verify as it was.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillVerifySkillerHasBuffTemplateGroup : SkillActionInterface
    {
        [Tooltip( "" )]
        [RequiredField]
        public FsmInt BuffIdx;

        [ActionSection( "返回值" )]
        [Tooltip( "" )]
        [RequiredField]
        public FsmBool Verify;

        public override void OnEnter()
        {
            if( Verify.IsNone )
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                this.Verify.Value = contextData.HasBuffTemplateGroup( BuffIdx.Value );
            }
            this.Finish();
        }
    }
}
