/*
 * Controller for remote player characters. It registers itself with cCharacterManager after the
 * base bind and unregisters before the base unbind, reads its action from
 * RemoteSlavePlayerManager, always runs the manual FSM, and uses the async object pool for its
 * body and for riding. It reports no dead action and is not a damage target.
 */
using System;
using UnityEngine;

//远程玩家 Controller
public class RemotePlayerController : iCharacterController_BasicNPC
{
    /// <summary>
    /// Filled lazily by RemotePlayerAction from this controller's ID and dropped on unbind, so a
    /// later bind looks the unit up again.
    /// </summary>
    private RemoteSlavePlayerUnit mRemoteSlavePlayerUnit;
    public RemotePlayerController()
        : base()
    {

    }

    public override short RemotePlayerAction
    {
        get
        {
            if (mRemoteSlavePlayerUnit == null)
            {
                // The lookup is retried on every read until the manager returns a unit; until then
                // the action reads as 0.
                mRemoteSlavePlayerUnit = RemoteSlavePlayerManager.GetRemoteSlavePlayerUnit(ID);
            }
            if (mRemoteSlavePlayerUnit != null)
            {
                return mRemoteSlavePlayerUnit.SlaveAction;
            }
            return 0;
        }
    }

    public override void BindToCharacter(CharacterConfigDefine config, UInt64 _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false)
    {
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);

        cCharacterManager.Instance.RegisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict(this);
    }

    public override void UnbindCharacter()
    {
        // Unregistration comes before the base unbind, the mirror image of BindToCharacter, where
        // registration follows the base bind.
        cCharacterManager.Instance.UnregisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict(this);

        if (mRemoteSlavePlayerUnit != null)
        {
            mRemoteSlavePlayerUnit = null;
        }

        base.UnbindCharacter();
    }

    protected override void BindFsmController()
    {
        Manual_FsmController = MainControllerModule.GetMainControllerInstance(MainControllerType.MCT_Manual);
        base.BindFsmController();
    }

    public override void AcitvedCharacterController()
    {
        AcitvedFsmController = Manual_FsmController;
    }

    public override void ProcessHidden()
    {
        SwitchOffWeapon();
        base.ProcessHidden();
    }

    public override void ProcessShow()
    {
        SwitchOnWeapon();
        base.ProcessShow();
    }

    public override void ProcessDead()
    {
        // Only logs an error; the base dead handling is not called, so no death processing runs
        // for this controller.
        HayUtil.Debug.LogError("[严重错误,REMOTE PLAYER不能死亡!]");
    }

    public override void ProcessDeactived()
    {
        DeactivedWeapon();
        base.ProcessDeactived();
    }

    public override ResType ResType
    {
        get
        {
            // The resource type comes from the static RemoteSlavePlayerUnit type rather than from
            // this instance.
            return RemoteSlavePlayerUnit.RemoteSlavePlayerType;
        }
    }

    public override GameObject GetCharacterGameObject()
    {
        return AsynGameObjectPoolManager.Instance.GetObject(mCharacterPrefabName, ResType);
    }

    public override void DiscardCharacterGameObject()
    {
        if (mCharacterRootGameObjectRef != null)
        {
            // The object is deactivated before it goes back to the pool, and the reference is
            // nulled, so a second call does nothing.
            if (mCharacterRootGameObjectRef.activeSelf == true)
            {
                mCharacterRootGameObjectRef.SetActive(false);
            }
            AsynGameObjectPoolManager.Instance.Discard(mCharacterRootGameObjectRef);
            mCharacterRootGameObjectRef = null;
        }
    }

    public override void BindSkills()
    {

    }

    public override void Rider(int _RiderID)
    {
        // Riding uses the async-pool variants, matching how this controller obtains its game
        // object.
        _RiderAsynPool(_RiderID);
    }

    public override void Unrider()
    {
        _UnriderAsynPool();
    }

    public override bool EquipDeadAction
    {
        get
        {
            return false;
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
