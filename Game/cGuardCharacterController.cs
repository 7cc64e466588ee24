/*
 * Controller for guard NPCs: a static, damageable character that installs the resource
 * hit-receiver executor. On activation it switches off its active FSM and marks itself NOEXEC.
 */
using UnityEngine;


//守卫NPC Controller
public class cGuardCharacterController : iCharacterController_Static_Damaged_Interface
{
    public cGuardCharacterController()
        : base()
    {

    }

    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        // The resource executor is built over this controller and its hit-receiver agent, after
        // the base executor setup has run.
        CharacterHitedReceiverExecutor_Resource ase = new CharacterHitedReceiverExecutor_Resource(this, HitedReceiverAgent);
        ase.InitObject();
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_GUARD_NPC;
        }
    }

    public override ResType ResType
    {
        get
        {
            return global::ResType.T_NPC;
        }
    }

    public override void ActiveCharacter()
    {
        base.ActiveCharacter();

        // After base activation the FSM is disabled and the state set to NOEXEC, so the guard runs
        // no control logic.
        if (AcitvedFsmController != null && AcitvedFsmController.enabled == true)
        {
            AcitvedFsmController.enabled = false;
            STATE = ROLECONTROLSTATE.NOEXEC;
        }
    }

}
