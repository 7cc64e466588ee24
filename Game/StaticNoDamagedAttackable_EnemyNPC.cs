/*
 * Static attackable NPC controller that reports the NPC resource type but never counts as a damage
 * target.
 */
using UnityEngine;

public class StaticNoDamagedAttackable_EnemyNPC : iCharacterController_Static_Attackable_Interface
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
            return false;
        }
    }
}
