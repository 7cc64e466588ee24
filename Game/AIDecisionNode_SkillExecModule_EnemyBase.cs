using UnityEngine;

public abstract class AIDecisionNode_SkillExecModule_EnemyBase : AIDecisionNode_SkillExecModule_Base
{
    protected AIDecisionNode_SkillExecModule_EnemyBase() { }

    public override bool IsEnemySkill { get { return true; } }
    public override bool ExecAIDispositionProcess
    {
        get
        {
            // Enemy nodes report disposition processing only when the config does not set
            // Skip_AIDisposition.
            if (false == Host.Config.Skip_AIDisposition)
            {
                return true;
            }

            return false;
        }
    }
}
