/*
 * Reads the skill's HP figure from the context into HPDelta, cure or damage depending on IsCure.
 * With everyframe set, it keeps refreshing the value in OnUpdate.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class SkillGetHP : SkillActionInterface
    {
        [Tooltip( "勾是承疗量，不勾是承伤量" )]
        public FsmBool IsCure;
        //是否要每帧获取
        public bool everyframe;
        [ActionSection( "返回值" )]
        [RequiredField]
        [Tooltip( "" )]
        public FsmInt HPDelta;
        private global::SkillControllerContext _context = null;
        public override void OnEnter()
        {
            _context = null;
            // The context is looked up only here. OnUpdate reuses it, so a context that becomes
            // available later is not picked up and HPDelta stays 0.
            _context = GetSkillControllerContext();
            if( _context != null ) 
            {
                HPDelta.Value = _context.GetSkillHP( IsCure.Value );
            }
            else
            {
                HPDelta.Value =  0; 
            }

            if (!everyframe)
                Finish();
        }

        public override void OnUpdate()
        {
            if( _context != null )
            {
                HPDelta.Value = _context.GetSkillHP( IsCure.Value );
            }
            else
            {
                HPDelta.Value = 0;
            }
            
        }
    }
}
