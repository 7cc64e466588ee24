/*
 * NPC controller on the static attackable-damaged base that reports the NPC resource type and
 * always counts as a damage target.
 */
using UnityEngine;

// 该类型目前理应存在，但是尚且没有存在意义
public class StaticDamagedAttackable_EnemyNPC : iCharacterController_Static_Attackable_Damaged_Interface
{
    public override ResType ResType
    {
        get
        {
            return global::ResType.T_NPC;
        }
    }

    public override bool DamagedTarget
    {
        get
        {
            return true;
        }
    }
}
