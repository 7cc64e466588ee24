/*
 * Connects a character's movement to two collaborators: a position-sync executor and a forward
 * move controller. The executor receives lifecycle events, per-frame ticks, push commands and
 * position commands. The move controller runs continuous movement at a given speed. Lifecycle
 * calls reset local flags, forward to the executor when one is set, and disable the move
 * controller, so no movement carries across states. LateUpdate also runs a countdown that
 * periodically reports the local master's position to the server.
 */
using UnityEngine;
using System.Collections;
using System;

public class CharacterPositionSyncAgent : iAgentBaseInterface
{
    [System.NonSerialized]
    [HideInInspector]
    public bool mIsLocalPlayer;

    [System.NonSerialized]
    [HideInInspector]
    public bool mIsMovable = true;

    //@ controller of this game object
    [System.NonSerialized]
    [HideInInspector]
    public CharacterForwardMoveController MasterForwardMoveController;

    /// <summary>
    /// Seconds left until the next position report. LateUpdate counts it down and refills it from
    /// the character manager's report interval once it reaches zero or below.
    /// </summary>
    public float ReportLocalBattleEntityTimeDelta;

    public bool MoveActionIsRunning;

    /// <summary>
    /// Count of skill anti-push actions treated as active. If it is above zero at death or
    /// deactivation, the executor's anti-push process is stopped and the count is reset to 0.
    /// </summary>
    private int mAntiPushBackActionCount;

    /// <summary>
    /// Executor that receives the forwarded calls. Every forwarding site checks it for null, so
    /// with no executor those calls do nothing.
    /// </summary>
    public iCharacterPositionSyncExecutorInterface miCharacterPositionSyncExecutorInterfaceRef;
    /// <summary>
    /// Property view of the same field. Setting either one replaces the executor used by all
    /// forwarding calls.
    /// </summary>
    public iCharacterPositionSyncExecutorInterface Executor
    {
        get
        {
            return miCharacterPositionSyncExecutorInterfaceRef;
        }
        set
        {
            miCharacterPositionSyncExecutorInterfaceRef = value;
        }
    }

    [HideInInspector]
    public Transform MasterRoot
    {
        get
        {
            return Owner.Root.transform;
        }
    }

    public bool HasMoveController
    {
        get
        {
            return MasterForwardMoveController != null;
        }
    }

    public static readonly uint StartDelayFrameDelta = 2;

    //@ 偵測頻率值.
    public static readonly uint DetectionRateFrame = 5;

    /// <summary>
    /// Probe length is the radius plus this fraction of it, so a radius of 1 gives a probe length
    /// of 1.5.
    /// </summary>
    public static readonly float ObstacleDetectionDistanceFactor = 1f / 2f;
    /// <summary>
    /// The probe origin is raised by this amount above the root position.
    /// </summary>
    public static readonly float ObstacleDetectionHeightDelta = 0.5f;

    //@ start distance test delta value.
    public static readonly float ObstacleStartDistanceDelta = 0.1f;

    public void StopMovedInThisSkill()
    {
    }

    public void ForcePushToPosition(bool enableKnockBack, bool enableKnockUp, float knockTime, Vector3 TargetPosition, float PushMaxSpeed, float knockUpHeight)
    {
        // Pushes are dropped while the owner is not processing commands, before the executor is
        // consulted.
        if (!Owner.ProcessCommand)
        {
            return;
        }

        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.ForcePushToPosition(enableKnockBack, enableKnockUp, knockTime, TargetPosition, PushMaxSpeed, knockUpHeight);
        }
    }

    void Start()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Start();
        }
    }

    void LateUpdate()
    {
        //@ report master position.
        ReportLocalBattleEntityTimeDelta -= Time.deltaTime;

        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.LateUpdate();
        }        

        // The interval is refilled whether or not a report was sent, so characters that are not
        // the local master or not in the local hero camp just cycle the timer. Because
        // BindToCharacter sets it to 0, the first LateUpdate after binding reports at once.
        if (ReportLocalBattleEntityTimeDelta <= 0f)
        {
            if (Owner.IsLocalMaster && Owner.LocalHeroCamp)
            {
                Owner.ReportLocalBattleEntityPositionToServer();
            }

            // The timer is set to the interval rather than added to any overshoot. For example,
            // after a long frame leaves it at -0.3, the next report still waits a full interval.
            ReportLocalBattleEntityTimeDelta = cCharacterManager.LocalMasterForceReportLocalPositionToServerDeltaTimeLenght;
        }
    }

    #region iAgentBaseInterface Members

    /// <summary>
    /// Stops any counted anti-push on the executor before passing on the death, then disables the
    /// move controller if it is enabled.
    /// </summary>
    public override void Dead()
    {
        MoveActionIsRunning = false;

        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            if (mAntiPushBackActionCount > 0)
            {
                miCharacterPositionSyncExecutorInterfaceRef.StopSkillAntiPushProcess();
                mAntiPushBackActionCount = 0;
            }
            miCharacterPositionSyncExecutorInterfaceRef.Dead();
        }

        if (HasMoveController && MasterForwardMoveController.enabled)
        {
            MasterForwardMoveController.enabled = false;
        }
    }

    /// <summary>
    /// Same teardown as Dead, except the executor receives Deactived.
    /// </summary>
    public override void Deactived()
    {
        MoveActionIsRunning = false;

        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            if (mAntiPushBackActionCount > 0)
            {
                miCharacterPositionSyncExecutorInterfaceRef.StopSkillAntiPushProcess();
                mAntiPushBackActionCount = 0;
            }
            miCharacterPositionSyncExecutorInterfaceRef.Deactived();
        }

        if (HasMoveController && MasterForwardMoveController.enabled)
        {
            MasterForwardMoveController.enabled = false;
        }
    }

    /// <summary>
    /// Forwards activation first, then clears the moving flag and disables the move controller, so
    /// activation leaves the controller off.
    /// </summary>
    public override void Actived()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Actived();
        }

        MoveActionIsRunning = false;

        if (HasMoveController && MasterForwardMoveController.enabled)
        {
            MasterForwardMoveController.enabled = false;
        }
    }

    public override void InitObject()
    {
    }

    /// <summary>
    /// Zeroes the report timer, clears the moving flag and the anti-push count, and disables the
    /// move controller before the executor binds.
    /// </summary>
    public override void BindToCharacter()
    {
        ReportLocalBattleEntityTimeDelta = 0f;

        //initialized.
        MoveActionIsRunning    = false;
        mAntiPushBackActionCount = 0;

        if (MasterForwardMoveController != null && MasterForwardMoveController.enabled == true)
        {
            MasterForwardMoveController.enabled = false;
        }

        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.BindToCharacter();
        }
    }

    /// <summary>
    /// The executor unbinds first. The local-player flag and moving flag are then cleared, and the
    /// controller is disabled.
    /// </summary>
    public override void UnbindCharacter()
    {
        ReportLocalBattleEntityTimeDelta    = 0f;

        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.UnbindCharacter();
        }

        mIsLocalPlayer = false;

        MoveActionIsRunning = false;
        
        if (MasterForwardMoveController != null && MasterForwardMoveController.enabled == true)
        {
            MasterForwardMoveController.enabled = false;
        }
    }

    /// <summary>
    /// The executor is destroyed and its reference dropped before base teardown. After this, every
    /// executor-forwarding call does nothing.
    /// </summary>
    public override void Destory()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Destory();            
        }

        miCharacterPositionSyncExecutorInterfaceRef = null;
        MoveActionIsRunning    = false;

        if (MasterForwardMoveController != null)
        {
            MasterForwardMoveController    = null;
        }

        base.Destory();
    }

    #endregion

    /// <summary>
    /// Unity destroy hook that drops the move controller and owner references.
    /// </summary>
    void OnDestroy()
    {
        MasterForwardMoveController = null;

        Owner = null;
    }

    #region anti push in skill process

    /// <summary>
    /// Like ForcePushToPosition, this is ignored unless the owner is processing commands.
    /// </summary>
    public void StopPushAction()
    {
        if (!Owner.ProcessCommand)
        {
            return;
        }

        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.StopPushAction();
        }
    }


    /// <summary>
    /// Pause and resume go straight to the move controller and bypass the executor. Both do nothing
    /// when there is no controller.
    /// </summary>
    public void PauseMove()
    {
        if (MasterForwardMoveController != null)
        {
            MasterForwardMoveController.PauseMasterMove();
        }
    }

    public void ResumeMove()
    {
        if (MasterForwardMoveController != null)
        {
            MasterForwardMoveController.ResumeMasterMove();
        }
    }

    #endregion

    #region character movement functions

    public bool Moving
    {
        get
        {
            return MoveActionIsRunning;
        }
    }

    public void CharacterTouchedBlock()
    {
        Owner.SendCharacterFsmEvent(FSM_Character_Event_Name.Character_EventName_Character_Touched_Block_Event);
    }

    /// <summary>
    /// Starts movement at the owner's host speed. CharacterMove ignores a host speed of zero or
    /// below.
    /// </summary>
    public void StartMove()
    {
        CharacterMove(Owner.HostSpeed);
    }

    public void ResetMoveSpeed(float _newSpeed)
    {
        if (MasterForwardMoveController != null)
        {
            MasterForwardMoveController.ResetMasterMoveSpeed(_newSpeed);
        }
    }

    /// <summary>
    /// Non-positive speeds return early, so CharacterMove(0) never reaches the controller. With no
    /// argument, the speed is 1.
    /// </summary>
    public void CharacterMove(float speed = 1f)
    {
        if (speed <= 0f)
        {
            return;
        }

        //@ 使用持续性移动.
        if (MasterForwardMoveController != null)
        {
            MasterForwardMoveController.StartMasterMove(speed);
        }
    }

    public void StopMove()
    {
        if (MasterForwardMoveController != null)
        {
            MasterForwardMoveController.StopMasterMove();
        }
    }

    #endregion

    /// <summary>
    /// Disabling the component stops any ongoing controller movement.
    /// </summary>
    void OnDisable()
    {
        StopMove();
    }

    /// <summary>
    /// Obstacle probe coroutine. After an initial yield, it casts forward from a point just beyond
    /// the character's edge, then repeats the cast after each further yield.
    /// </summary>
    IEnumerator FarwardObstacleDetection()
    {

        yield return StartDelayFrameDelta;

        // The origin is radius + 0.1 ahead of the root and 0.5 up. With radius 1, that is 1.1
        // forward, and the probe length is 1 + 1 × 0.5 = 1.5.
        Vector3 _startPos      = Owner.RootPosition + Owner.Root.transform.forward * (Owner.CharacterRadius + ObstacleStartDistanceDelta);
        _startPos.y += ObstacleDetectionHeightDelta;
        Vector3 _direction     = Owner.Root.transform.forward ;
        float _hitDistance     = NavigationCommon.DetectFrontObstacle(_startPos, _direction, Owner.CharacterRadius + Owner.CharacterRadius * ObstacleDetectionDistanceFactor);

        if (_hitDistance > 0f)
        {
        }

        // Runs for the coroutine's lifetime, recomputing origin and direction on each pass so they
        // follow the character's current position and facing.
        while (true)
        {
            yield return DetectionRateFrame;

            _startPos      = Owner.RootPosition + Owner.Root.transform.forward * (Owner.CharacterRadius + ObstacleStartDistanceDelta);
            _startPos.y += ObstacleDetectionHeightDelta;
            _direction     = Owner.Root.transform.forward;
            _hitDistance = NavigationCommon.DetectFrontObstacle(_startPos, _direction, Owner.CharacterRadius + Owner.CharacterRadius * ObstacleDetectionDistanceFactor);
            if (_hitDistance > 0f)
            {

            }
        }

    }

    #region started anti push effect

    public void StartSkillAntiPushProcess()
    {
    }

    public void StopSkillAntiPushProcess()
    {
    }

    #endregion

    /// <summary>
    /// Normal position set through the executor. ForceSetPosition below uses the executor's forced
    /// variant instead. Neither does anything without an executor.
    /// </summary>
    public void SetPosition(Vector3 position)
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.SetPosition(position);
        }
    }


    //@ force set char position.
    public void ForceSetPosition(Vector3 position)
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.ForceSetPosition(position);
        }
    }

    void Update()
    {
        if (miCharacterPositionSyncExecutorInterfaceRef != null)
        {
            miCharacterPositionSyncExecutorInterfaceRef.Update();
        }

        // The executor ticks first. The owner's skill-select ticker runs afterwards, only while an
        // owner is attached.
        if(this.Owner  != null)  this.Owner.SkillSelectHandlerTicker();
    }
}
