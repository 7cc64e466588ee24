/*
 * Reads one slot of the skill context's auxiliary integer parameters into an FSM int, leaving 0
 * when no context exists.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class QuerySkillAuxParameters : SkillActionInterface
    {
        [RequiredField]
        public SkillAuxParameterSlot Slot;

        [ActionSection( "返回值" )]
        [Tooltip( "" )]
        [RequiredField]
        public FsmInt SkillAUXParameter = null;


        public override void OnEnter()
        {
            this.SkillAUXParameter.Value = 0;
            // Clamps the slot index into the array range. For example, with a length of 4, a slot
            // cast to 6 reads index 3.
            int slot = Mathf.Clamp( (int)Slot, 0, SkillAUXParameterGenerateModule.SkillAUXParametersLenght - 1);
            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                SkillAUXParameter.Value = contextData.SkillAuxParameters[slot];
            }
            Finish();
        }
    }
}
