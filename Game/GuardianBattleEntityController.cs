/*
 * Controller for a hero-guardian entity that is never a damage target or an available target.
 * Binding runs the base bind, then finds or adds a GuardianCityModeController on the root object.
 * It gives that component this entity's ID and spawn position, binds its position unit, and
 * registers this controller with the guardian dispatch module under the entity's ID. Unbinding
 * releases the component before the base unbind.
 */
using UnityEngine;

public class GuardianBattleEntityController : iCharacterContorller_Attackable_Interface
{

    private GuardianCityModeController BindGuardianCityModeController;

    // 绑定技能
    public override void BindSkills()
    {
        // In main-city mode no passive skills are bound, and PassiveSkillHandler is left as it
        // was.
        if (cGameChiefDispatcher.IsMainCityMode)
        {
            return;
        }
            
        PassiveSkillHandler = PassiveSkillHandlerManager.Instance.BindPassiveSkills(this);
    }

    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, Vector3 _Position, float scale, float eulerAngleY, int BornSkill, LocalEntityCamp _camp, bool _bindAI, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode, bool _isPreLoad = false)
    {
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, _bindAI, _entityControlMode, _entityCommandSyncMode, _isPreLoad);

        // Reuses an existing component on the root, so rebinding the same object does not add a
        // second one.
        this.BindGuardianCityModeController = mCharacterRootGameObjectRef.GetComponent<GuardianCityModeController>();
        if (this.BindGuardianCityModeController == null)
        {
            this.BindGuardianCityModeController = mCharacterRootGameObjectRef.AddComponent<GuardianCityModeController>();
        }

        // ID and position are assigned before the unit is bound, so the bind sees this entity's
        // values.
        this.BindGuardianCityModeController.GuardianEntityID = ID;
        this.BindGuardianCityModeController.transform.position = _Position;

        this.BindGuardianCityModeController.BindGuardianPositionUnit();

        // Registration is skipped when no Entity is attached.
        if (this.Entity != null)
        {
            BattleGuardianEntityDispatchModule.BindBattleGuardianEntityController(this.Entity.ID, this);
        }
    }

    public override void UnbindCharacter()
    {
        if (this.BindGuardianCityModeController != null)
        {
            this.BindGuardianCityModeController.UnbindGuardianPositionUnit();
            // Clearing the reference turns a second unbind into a no-op for the component.
            this.BindGuardianCityModeController = null;
        }

        base.UnbindCharacter();
    }



    public override bool DamagedTarget
    {
        get
        {
            return false;
        }
    }

    public override bool AvailableTarget
    {
        get
        {
            return false;
        }
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get { return CharacterConfigDefine.CharacterCategory.CATE_HEROGUARDIAN; }
    }




}
