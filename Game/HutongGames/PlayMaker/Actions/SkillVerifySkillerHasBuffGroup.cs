/*
 * Asks the skill context whether the skiller has the buff group at BuffIdx and writes the answer
 * to Verify. BuffIdx is passed through without any range check here, and an unset Verify or a
 * missing context leaves the output unchanged.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillVerifySkillerHasBuffGroup : SkillActionInterface
    {
        [Tooltip( "" )]
        [RequiredField]
        public FsmInt BuffIdx;

        [RequiredField]
        [Tooltip( "" )]
        [ActionSection( "返回值" )]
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
                this.Verify.Value =  contextData.HasBuffGroup(BuffIdx.Value);
            }
            this.Finish();
        }
    }
}
