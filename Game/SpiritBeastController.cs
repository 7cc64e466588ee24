/*
 * Controller for a spirit beast that is never a damage target. After the normal bind it turns its
 * main controller state off and moves the entity to a fixed far-off point. It registers with the
 * level settlement data only when it belongs to the local hero camp.
 */
using UnityEngine;

public class SpiritBeastController : iCharacterContorller_Attackable_Interface
{
    /// <summary>
    /// Every spirit beast is parked at this same point on bind, whatever spawn position was passed
    /// in.
    /// </summary>
    public static readonly Vector3 BattleBeastPosition = new Vector3(1000.0f, 1000.0f, 1000.0f);

    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false)
    {
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);
        MainControllerState = false;
        SetPosition(BattleBeastPosition);
        if (LocalHeroCamp)
        {
            LevelSettleDataMoudle.RegisterLocalHeroBattleBeast(_characterID, BattleEntityTemplate, _camp);
        }       
    }

    //==========================属性方法扩展==========================//
    public override bool IsSpiritBeastEntity
    {
        get
        {
            return true;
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
