/*
 * Turns incoming hit reactions into events on Master's active PlayMaker FSM, optionally turning
 * the character to face the attacker and starting knock motion. Each response first writes whether
 * the look-at applies (Master.EnableHitLookAtAction and _execLookAt both true), then the attacker
 * position, then sends its event. The push responses branch on Master.HitDownIdleAction: while it
 * is set, only a hit with a positive upward value becomes a heavy hit with knock motion, and a
 * lighter one re-sends the hit-down event. Otherwise every push sends the push event and starts
 * knock motion. The Speed variants mirror the distance variants but pass speeds to
 * StartKnockActionSpeed.
 */
using UnityEngine;

/// <summary>
/// Declares no state; every call goes through Master and its currently active FSM.
/// </summary>
public class CharacterHitedReceiverExecutor_Common : iCharacterHitedReceiverExecutorInterface
{
    public CharacterHitedReceiverExecutor_Common(
        iCharacterControllerBaseInterface CharacterController , 
        CharacterHitedReceiverAgent agent) : 
        base( CharacterController,  agent)
    {        
    }

    /// <summary>
    /// Distance-based push. With HitDownIdleAction set, knockUpHeight decides: 1.5 sends the
    /// heavy-hit event and starts a knock of 1.5 up and knockBackDistance back, while 0 or below
    /// sends the hit-down event and starts no knock motion.
    /// </summary>
    public override void RespondSkillPushEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool, Master.EnableHitLookAtAction && _execLookAt);

        //进入受击状态
        if (Master.EnableHitLookAtAction && _execLookAt)
        {
            // Transform.LookAt points the root's forward axis at the attacker's full 3D position,
            // so a height difference also tilts the character.
            Master.Root.transform.LookAt(attackerPosition);            
        }

        if (Master.HitDownIdleAction)
        {
            PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
            //硬直的时候重击打断硬直
            if (knockUpHeight > 0)
            {                
                PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);
                Master.StartKnockAction(knockUpHeight, knockBackDistance);
            }
            else
            {
                //硬直的时候轻击重新硬直
                PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HitDown_Event);                
            }
        }
        else
        {
            PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
            PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_Push_Event);
            // Outside the hit-down idle case the knock starts even when both values are 0.
            Master.StartKnockAction(knockUpHeight, knockBackDistance);
        }      
    }

    /// <summary>
    /// Same branches as RespondSkillPushEvent, with upSpeed replacing knockUpHeight as the
    /// heavy-hit test and both speeds passed to StartKnockActionSpeed.
    /// </summary>
    public override void RespondSkillPushEventSpeed(Vector3 attackerPosition, float upSpeed, float forwardSpeed, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool, Master.EnableHitLookAtAction && _execLookAt);

        //进入受击状态
        if (Master.EnableHitLookAtAction && _execLookAt)
        {
            Master.Root.transform.LookAt(attackerPosition);
        }

        if (Master.HitDownIdleAction)
        {
            PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
            //硬直的时候重击打断硬直
            if (upSpeed > 0)
            {
                PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);
                Master.StartKnockActionSpeed(upSpeed, forwardSpeed);
            }
            else
            {
                //硬直的时候轻击重新硬直
                PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HitDown_Event);
            }
        }
        else
        {
            PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
            PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_Push_Event);
            Master.StartKnockActionSpeed(upSpeed, forwardSpeed);
        }      
    }

    /// <summary>
    /// Unlike the push responses, this does not turn the character and starts no knock motion; only
    /// the look-at flag and attacker position are written before the hit event.
    /// </summary>
    public override void RespondSkillHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool, Master.EnableHitLookAtAction && _execLookAt);
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);        
        PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_Hited_Event);
    }

    /// <summary>
    /// When a knock is already running, Master.StartHitDownInKnockAction is called first, before
    /// the turn and the hit-down event.
    /// </summary>
    public override void RespondSkillHitDownEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool, Master.EnableHitLookAtAction && _execLookAt);

        //击飞过程中转入倒地
        if (Master.KnockActionIsProcessing)
        {
            Master.StartHitDownInKnockAction();            
        }

        if (Master.EnableHitLookAtAction && _execLookAt)
        {
            Master.Root.transform.LookAt(AttackerPosition);
        }
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
        PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HitDown_Event);        
    }

    /// <summary>
    /// Like RespondSkillHitEvent but sends the idle-hit event; it neither turns the character nor
    /// starts knock motion.
    /// </summary>
    public override void RespondSkillIdleHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker,bool _execLookAt)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool, Master.EnableHitLookAtAction && _execLookAt);
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
        PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_IdleHited_Event);
    }

    /// <summary>
    /// Always sends the heavy-hit event and starts knock motion, with no HitDownIdleAction check
    /// and no test on knockUpHeight.
    /// </summary>
    public override void RespondSkillHeavyHitEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool, Master.EnableHitLookAtAction && _execLookAt);

        //进入受击状态
        if (Master.EnableHitLookAtAction && _execLookAt)
        {
            Master.Root.transform.LookAt(attackerPosition);
        }
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
        PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);
        Master.StartKnockAction(knockUpHeight, knockBackDistance);        
    }

    /// <summary>
    /// Speed form of RespondSkillHeavyHitEvent: the same steps, with both speeds passed to
    /// StartKnockActionSpeed.
    /// </summary>
    public override void RespondSkillHeavyHitEventSpeed(Vector3 attackerPosition, float upSpeed, float forwardSpeed, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Chararcter_FsmVarName_ExecHitLookAtAction_Flag_bool, Master.EnableHitLookAtAction && _execLookAt);

        //进入受击状态
        if (Master.EnableHitLookAtAction && _execLookAt)
        {
            Master.Root.transform.LookAt(attackerPosition);
        }
        PMHelper.SetFsmParamter(Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
        PMHelper.SendEvent(Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);
        Master.StartKnockActionSpeed(upSpeed, forwardSpeed);        
    }
}
