/*
 * Stores the result of the skill context's target validity check in SkillTargetValid. When no
 * context exists, the output is not written and keeps its earlier value.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillTargetIsValid : SkillActionInterface
    {
        [ActionSection( "返回值" )]
        [RequiredField]
        [Tooltip( "返回值." )]
        public FsmBool SkillTargetValid;

        public override void OnEnter()
        {
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                SkillTargetValid.Value = contextData.SkillTargetValid();
            }
            this.Finish();
        }
    }
}
