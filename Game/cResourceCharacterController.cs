/*
 * Controller for resource NPCs: a static, damageable character that is a damage target and flags
 * itself as a resource. It installs the resource hit-receiver executor, opts out of the automatic
 * free-space action, and switches off its active FSM on activation.
 */
using UnityEngine;

//资源型NPC Controller
public class cResourceCharacterController : iCharacterController_Static_Damaged_Interface
{
    public cResourceCharacterController()
        : base()
    {

    }

    public override bool EnableExecAutoFreeSpaceAction
    {
        get
        {
            return false;
        }
    }

    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        // The resource executor is built over this controller and its hit-receiver agent after the
        // base setup has run.
        CharacterHitedReceiverExecutor_Resource ase = new CharacterHitedReceiverExecutor_Resource(this, HitedReceiverAgent);
        ase.InitObject();
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_RESOURCE_NPC;
        }
    }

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

    public override void ActiveCharacter()
    {
        base.ActiveCharacter();

        // A resource runs no control logic: its FSM is disabled and its state marked NOEXEC right
        // after base activation.
        if (AcitvedFsmController != null && AcitvedFsmController.enabled == true)
        {
            AcitvedFsmController.enabled = false;
            STATE = ROLECONTROLSTATE.NOEXEC;
        }
    }


    public override bool IsResource
    {
        get
        {
            return true;
        }
    }
}
