/*
 * Controller for standard battle NPCs. It picks the remote-slave FSM when the entity is a remote
 * slave and the AI FSM otherwise, and binds a remote position receiver only for remote slaves. It
 * always reports itself as a damage target.
 */
using UnityEngine;

//标准战斗性NPC Controller
public class cStandardBattleCharacterController : iCharacterController_BasicNPC
{
    public cStandardBattleCharacterController()
        : base()
    {

    }

    protected override void BindFsmController()
    {
        // Only the FSM matching the control mode is fetched, before the base bind runs; any mode
        // other than remote slave falls to the AI FSM.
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

    protected override void BindRemotePositionSyncDataReceiver()
    {
        // Locally driven entities get no remote position receiver, since their positions are not
        // fed from remote sync data.
        if (IsRemoteSlave == true)
        {
            mRemotePositionReceiver = LocalRemoteBattleEntitySyncDataReceiverManage<LocalRemoteBattleEnityPositionSyncDateReceiver, LocalRemoteBattleEnityPositionSyncDate>.BindLocalBattleRemoteSyncDataReceiver(this);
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
