/*
 * Controller for summoned battle NPCs. It picks its FSM and remote position receiver by control
 * mode, as the standard battle NPC does, and unregisters from its summon master when unbound. It
 * stores the summon configuration and mirrors it onto the entity when one is present. From that
 * configuration it reports whether a destroy skill can be used.
 */
using UnityEngine;
//召唤性NPC Controller
public class cSummonBattleCharacterController : iCharacterController_BasicNPC
{
    /// <summary>
    /// Null until SummonConfig is set; both destroy-skill properties handle the null case.
    /// </summary>
    private SummonMonsterStruct mSummonConfig;
    public cSummonBattleCharacterController()
        : base()
    {

    }

    public override void UnbindCharacter()
    {
        // Unregistered under its master's ID before the base unbind runs.
        cLocalSummonBattleEntityManager.UnregisterLocalSummon(SummonMasterID,ID);
        base.UnbindCharacter();
    }

    protected override void BindRemotePositionSyncDataReceiver()
    {
        if (IsRemoteSlave == true)
        {
            mRemotePositionReceiver = LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver, LocalRemoteBattleEnityPositionSyncDate>.BindLocalBattleRemoteSyncDataReceiver(this);
        }
    }

    protected override void BindFsmController()
    {
        switch (EntityControlMode)
        {
            case LocalEntityControlMode.LECM_REMOTESLAVE:
                {
                    RemoteSlave_FsmController = MainControllerModule.GetMainControllerInstance(MainControllerType.MCT_RemoteSlave);

                }
                break;
            default:
                {
                    AI_FsmController = MainControllerModule.GetMainControllerInstance(MainControllerType.MCT_AI);

                }
                break;
        }

        base.BindFsmController();
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_SUMMON_NPC;
        }
    }


    public override SummonMonsterStruct SummonConfig
    {
        get
        {
            return mSummonConfig;
        }
        set
        {
            mSummonConfig = value;
            // The entity only receives the config when VerifyEntity holds; otherwise only the
            // local copy changes.
            if (VerifyEntity)
            {
                Entity.SummonConfig = value;
            }
        }
    }

    public override bool SummonDestorySkillIsValid
    {
        get
        {
            // Valid only with a config whose destroy skill is not the error ID, is known to the
            // skill context manager, and has an active root object; any failed check gives false.
            if ((mSummonConfig != null) && (mSummonConfig.DestorySkill.Value != SkillControllerContextManager.ErrorSkillTemplateID) && SkillControllerContextManager.Valid(mSummonConfig.DestorySkill.Value) && Root.activeSelf)
            {
                return true;
            }
            return false;
        }
    }

    public override int SummonDestorySkill
    {
        get
        {
            if (mSummonConfig == null)
            {
                // With no config the error skill ID stands in, the same value the validity check
                // rejects.
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
            return mSummonConfig.DestorySkill.Value;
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
