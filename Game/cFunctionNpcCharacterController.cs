/*
 * Controller for function NPCs. It uses the manual FSM, opts out of the automatic free-space
 * action, and reports the function-NPC category and NPC resource type. After the animation event
 * system is processed it caches the root's Animator so that PlayAction can start named states.
 */
using UnityEngine;

//功能性NPC Controller
public class cFunctionNpcCharacterController : iCharacterController_Picked_Interface
{
    //动画组件对象
    private Animator mCharacterAnimatorRef;
    public cFunctionNpcCharacterController()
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

    /// <summary>
    /// Only forwards to the base, keeping the default pick behaviour.
    /// </summary>
    public override void PorcessPickAgentObject()
    {
        base.PorcessPickAgentObject();
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_FUNCTION_NPC;
        }
    }

    public override ResType ResType
    {
        get
        {
            return global::ResType.T_NPC;
        }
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


    public override void ProcessAnimationEventSystem()
    {
        base.ProcessAnimationEventSystem();
        // PlayAction silently does nothing until this has cached an Animator from the root object.
        mCharacterAnimatorRef = mCharacterRootGameObjectRef.GetComponent<Animator>();
    }

    public override void PlayAction(string actionName)
    {
        if (mCharacterAnimatorRef == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(actionName))
        {
            return;
        }

        // Plays on layer 0 from normalized time 0, so the state always restarts from its
        // beginning.
        mCharacterAnimatorRef.Play(actionName, 0, 0.0f);
    }
}
