/*
 * Drives a short knock-back or knock-up on a character through its Rigidbody while the Animator's
 * root motion is switched off. A start call works out a launch velocity, makes the body dynamic
 * with TurnOn and sets State to HitStiff. Update then steps through the states each frame: a brief
 * stiff pause, a timed rise, and a fall that ends once the root drops below the owner's last valid
 * ground height. KnockActionIsEnd reports the end to Owner. ShutOff, which also runs on disable,
 * puts the body back to kinematic, gravity-free and collision-free with root motion on.
 */
using UnityEngine;
using System;


public class RootRigidbodyController : iAgentBaseInterface {
    public static readonly float MinDefaultHeight = 0.05f;
    /// <summary>
    /// Gravity assumed by the launch formulas; once useGravity is on, the Rigidbody falls under the
    /// physics engine's gravity instead.
    /// </summary>
    public static readonly Vector3 DefaultGravityValue = new Vector3(0f, -30f, 0f);
    public static readonly uint ActionEndCheckTicker = 1;
    /// <summary>
    /// Upward launch speed is applied only while the root is less than this far above the
    /// navigation ground; higher up, the body keeps its current vertical velocity.
    /// </summary>
    public static readonly float MaxKnockUpHeightLimit = 3.0f;
    public static readonly Vector3 HitDownVelocity = new Vector3(0f, -100f, 0f);
    public static readonly float KnockStiffTimeDefault = 0.05f;

    /// <summary>
    /// Update runs these states in declaration order: HitStiff waits out KnockStiffTime, HitUpTime
    /// waits out the rise, and KnockAction watches for landing.
    /// </summary>
    public enum KnockActionState {
        HitStiff = 0,
        HitUpTime = 1,
        KnockAction,
    }

    #region Variable
    [UnityEngine.SerializeField][UnityEngine.HideInInspector] public Rigidbody mRigidbody = null;
    [UnityEngine.SerializeField][UnityEngine.HideInInspector] public Animator mAnimator = null;
    /// <summary>
    /// 是否启用物理推动能力【这个时候，RootRigidbodyController需要接管生效】【但仍然不可开碰撞】
    /// </summary>
    [NonSerialized][HideInInspector]
    bool mEnablePhysicsPushedState = false;
    /// <summary>
    /// True from a start call until KnockActionIsEnd or OnDisable; HitDownAction acts only while it
    /// is set, and a zero-input start call ends the action only when it is clear.
    /// </summary>
    bool ActionIsProcess = false;
    // 效果状态
    [NonSerialized][HideInInspector]
    KnockActionState State = KnockActionState.HitStiff;
    [NonSerialized][HideInInspector]
    float KnockStiffTime = KnockStiffTimeDefault;
    [NonSerialized][HideInInspector]
    float HitUpTime = 0.1f;
    [NonSerialized][HideInInspector]
    Vector3 KnockVelocity = Vector3.zero;
    #endregion

    private void OnDestroy()
    {
        mRigidbody = null;
        mAnimator = null;
        Owner = null;
    }
    /// <summary>
    /// Reports the flag that Init clears; assignments are discarded.
    /// </summary>
    public bool PhysicsPushedState {
        get { return mEnablePhysicsPushedState;}
        set { }
    }

    /// <summary>
    /// Fetches or adds the Rigidbody and fetches the Animator, then leaves the body kinematic,
    /// gravity-free, collision-free and still.
    /// </summary>
    public void Init() {
        //重新捕获碰撞状态
        if (mRigidbody == null) {
            mRigidbody = GetComponent<Rigidbody>();
            if (mRigidbody == null) {
                mRigidbody = this.gameObject.AddComponent<Rigidbody>();
            }
        }

        //重新捕获动画
        if (mAnimator == null) {
            mAnimator = this.gameObject.GetComponent<Animator>();
        }

        #region 碰撞体初始数据
        if (!mRigidbody.isKinematic) {
            mRigidbody.isKinematic = true;
        }
        if (mRigidbody.useGravity) {
            mRigidbody.useGravity = false;
        }
        if (mRigidbody.detectCollisions) {
            mRigidbody.detectCollisions = false;
        }
        if (mRigidbody.velocity != Vector3.zero) {
            mRigidbody.velocity = Vector3.zero;
        }
        mRigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
        mRigidbody.constraints = RigidbodyConstraints.None;
        mRigidbody.freezeRotation = false;
        #endregion

        mEnablePhysicsPushedState = false;
    }
    /// <summary>
    /// Repeats the Init reset after base binding without null checks, so mRigidbody must already be
    /// set by Init or serialization.
    /// </summary>
    public override void BindToCharacter() {
        base.BindToCharacter();
        if (!mRigidbody.isKinematic) {
            mRigidbody.isKinematic = true;
        }
        if (mRigidbody.useGravity) {
            mRigidbody.useGravity = false;
        }
        if (mRigidbody.detectCollisions) {
            mRigidbody.detectCollisions = false;
        }
        if (mRigidbody.velocity != Vector3.zero) {
            mRigidbody.velocity = Vector3.zero;
        }
        mRigidbody.constraints = RigidbodyConstraints.None;
        mRigidbody.freezeRotation = false;
    }
    public void ShutOff() {
        if (mRigidbody != null) {
            // Velocity is zeroed only while the body is still dynamic, before it is made
            // kinematic.
            if (!mRigidbody.isKinematic) {
                mRigidbody.velocity = Vector3.zero;
                mRigidbody.isKinematic = true;
            }
            if (mRigidbody.useGravity) {
                mRigidbody.useGravity = false;
            }
            if (mRigidbody.detectCollisions) {
                mRigidbody.detectCollisions = false;
            }
            mRigidbody.freezeRotation = false;
        }
        if (mAnimator != null) {
            mAnimator.applyRootMotion = true;
        }
    }
    /// <summary>
    /// Makes the body dynamic so velocity moves it, keeps collisions off and rotation frozen, and
    /// stops root motion so the Animator does not overwrite the physics-driven position.
    /// </summary>
    public void TurnOn() {
        if (mRigidbody != null) {
            if (mRigidbody.isKinematic) {
                mRigidbody.isKinematic = false;
            }
            if (mRigidbody.detectCollisions) {
                mRigidbody.detectCollisions = false;
            }
            mRigidbody.freezeRotation = true;
        }
        //动画转根动
        if (mAnimator != null) {
            mAnimator.applyRootMotion = false;
        }
    }
    void OnDisable() {
        // Clears the in-progress flag here and on Owner before ShutOff, so neither side is left
        // marked as knocking once Update stops running.
        ActionIsProcess = false;
        //动画转根动
        if (mAnimator != null) {
            mAnimator.applyRootMotion = true;
        }
        if (Owner != null) {
            Owner.KnockActionIsProcessing = false;
        }
        ShutOff();
    }

    public void HitDownAction() {
        // Skips any stiff or rise time that is left and goes straight to the landing check, with
        // gravity on and a -100 downward velocity.
        if (!ActionIsProcess) {
            return;
        }
        //强制
        State = KnockActionState.KnockAction;
        mRigidbody.useGravity = true;
        mRigidbody.velocity = HitDownVelocity;
    }
    /// <summary>
    /// 远端从属对象上做位置对齐
    /// </summary>
    public void RemoteSlaveAdjustSyncKnockActionDirect() {
        // For a remote, non-master entity whose front sync position is more than 0.5 away on XZ,
        // this turns the transform to face away from that position; the knock uses -forward, so
        // the push then heads toward it. Example: current (0,y,0) and synced (2,y',0) give
        // direction (-1,0,0) and look target (-10,y,0), so the knock moves along +x.
        if (!CharacterConfigDefine.EnableRemoteSlaveSyncPositionInHitAction) { return; }
        if (Owner == null) { return; }
        if (Owner.IsLocalMaster) { return; }
        if (!Owner.HasRemotePositionReceiver) { return; }
        LocalRemoteBattleEnityPositionSyncDateReceiver tReceiver = Owner.RemotePositionReceiver;
        if (!tReceiver.HasSyncData) { return; }
        LocalRemoteBattleEnityPositionSyncDate tSyncDate = tReceiver.QueryFrontSyncData;
        Vector3 tPosition = tSyncDate.SyncPosition;
        Vector2 tPosXZ = Vector2.zero;
        tPosXZ.x = tPosition.x;tPosXZ.y = tPosition.z;
        Vector3 tCurPosition = this.transform.position;
        Vector2 tCurPosXZ = Vector2.zero;
        tCurPosXZ.x = tCurPosition.x;tCurPosXZ.y = tCurPosition.z;
        //差值在很小时不必修正
        if (ArpgAUX.PositionDistanceIsLessEqual(tPosXZ, tCurPosXZ, 0.5f)) { return; }
        //设置朝向
        Vector3 tCalTarghtPos = tPosition;
        // Uses the current height so the turn stays horizontal.
        tCalTarghtPos.y = tCurPosition.y;
        Vector3 tLDir = (tCurPosition - tCalTarghtPos) .normalized;
        Vector3 tLPos = tLDir*10.0f + tCurPosition;
        this.transform.LookAt(tLPos,  Vector3.up);
    }

    public void StartKnockActionSpeed(float _upSpeed, float _forwardSpeed ) {
        if (mRigidbody == null) {
            KnockActionIsEnd();
            return;
        }
        // With zero input, an action that is already running is left alone; otherwise the owner is
        // told at once that the knock has ended.
        if (_upSpeed <= 0f && Mathf.Abs(_forwardSpeed)==0f) {
            if (!ActionIsProcess) {
                KnockActionIsEnd();
            }
            return;
        }
        if (_forwardSpeed != 0) {
            // Must run before transform.forward is read below, because the turn changes it.
            RemoteSlaveAdjustSyncKnockActionDirect();
        }
        // 这里，注意动力学unity可以在Y轴受力推动了
        Vector3 velocity = mRigidbody.velocity;
        Vector2 tNavPos = Vector2.zero;
        tNavPos.x = Owner.RootPosition.x;tNavPos.y = Owner.RootPosition.z;
        float tGroundHeight = NavigationCommon.GetGroundHeight(tNavPos);
        if (Owner.RootPosition.y - tGroundHeight < MaxKnockUpHeightLimit) {
            // Keeps any larger upward speed already on the body.
            velocity.y = Mathf.Max(velocity.y, _upSpeed);
        }
        float t2 = velocity.y / DefaultGravityValue.y;
        Vector3 v3 = this.transform.forward * _forwardSpeed;
        // The horizontal push runs opposite to the facing, which moves the character backwards.
        velocity.x = -v3.x;
        velocity.z = -v3.z;
        KnockVelocity = velocity;
        TurnOn();
        // The body holds still during HitStiff; KnockVelocity and gravity are applied when the
        // pause ends.
        mRigidbody.velocity = Vector3.zero;
        HitUpTime = t2 / 2;
        KnockStiffTime = KnockStiffTimeDefault;
        ActionIsProcess = true;
        State = KnockActionState.HitStiff;
        // Update drives the states, so the component has to be enabled.
        if (!this.enabled) {
            this.enabled = true;
        }
        mRigidbody.useGravity = false;
    }

    public void StartKnockAction(float _height, float _distance) {
        if (mRigidbody == null) {
            KnockActionIsEnd();
            return;
        }
        if (_height <= 0f && Mathf.Abs(_distance)==0f) {
            if (!ActionIsProcess) {
                KnockActionIsEnd();
            }
            return;
        }
        if (_distance != 0) {
            RemoteSlaveAdjustSyncKnockActionDirect();
        }
        // 这里，注意动力学unity可以在Y轴受力推动了
        Vector3 velocity = mRigidbody.velocity;
        // Heights below 0.05 become 0.05, including zero or negative heights with a nonzero
        // distance, so the rise speed and flight time are never zero; larger heights pass through
        // unchanged.
        _height = Mathf.Clamp(_height, MinDefaultHeight, _height);
        float s2 = _height;     // 静止的时候，需要先上升才能开始落

        Vector2 tNavPos = Vector2.zero;
        tNavPos.x = Owner.RootPosition.x;tNavPos.y = Owner.RootPosition.z;
        float tGroundHeight = NavigationCommon.GetGroundHeight(tNavPos);
        if (Owner.RootPosition.y - tGroundHeight < MaxKnockUpHeightLimit) {
            // The speed that reaches _height under gravity of 30: a height of 1.2 gives sqrt(72) ≈
            // 8.49.
            velocity.y = Mathf.Sqrt(-DefaultGravityValue.y * 2f * _height);
        }
        // Time to go up and come back down: a height of 1.2 gives sqrt(0.08)*2 ≈ 0.566 s, so a
        // distance of 6 needs a horizontal speed of about 10.6, and HitUpTime becomes about 0.283
        // s.
        float t2 = Mathf.Sqrt(s2 * 2f / -DefaultGravityValue.y) * 2;
        float t3 = _distance / t2;
        // 我们认为_height是在当前位置的上下落高度【这样对齐跳落美工动画用】
        Vector3 v3 = this.transform.forward * t3;
        velocity.x = -v3.x;
        velocity.z = -v3.z;
        KnockVelocity = velocity;
        TurnOn();
        mRigidbody.velocity = Vector3.zero;
        HitUpTime = t2 / 2;
        KnockStiffTime = KnockStiffTimeDefault;
        ActionIsProcess = true;
        State = KnockActionState.HitStiff;
        if (!this.enabled) {
            this.enabled = true;
        }
        mRigidbody.useGravity = false;
    }
    public void KnockActionIsEnd() {
        // Clears the local flag, then notifies Owner, which must not be null here.
        ActionIsProcess = false;
        Owner.KnockActionIsEnd();
    }

    void Update() {
        // Runs one step of the current state per frame; the countdowns use Time.smoothDeltaTime.
        switch (State) {
            case KnockActionState.HitStiff:
                KnockState_HitStiff();
                break;
            case KnockActionState.HitUpTime:
                KnockState_HitUpTime();
                break;
            case KnockActionState.KnockAction:
                KnockState_KnockAction();
                break;
        }
    }
    void KnockState_HitStiff() {
        KnockStiffTime -= Time.smoothDeltaTime;
        // Once the pause runs out, the stored launch velocity and gravity take over.
        if (KnockStiffTime <= 0f) {
            if (mRigidbody != null) {
                mRigidbody.useGravity = true;
                mRigidbody.velocity = KnockVelocity;
            }
            State = KnockActionState.HitUpTime;
        }
    }
    void KnockState_HitUpTime() {
        HitUpTime -= Time.smoothDeltaTime;
        // The body keeps moving under gravity through this phase; only the state changes when the
        // time is up.
        if (HitUpTime <= 0f) {
            State = KnockActionState.KnockAction;
        }
    }
    void KnockState_KnockAction() {
        // Landing check: once the root sinks below the owner's last valid stand height, it is
        // snapped back onto that height and the action ends; until then the body falls freely.
        float terrainHeight = Owner.LastStandValidGroundHeight;
        if (Owner.RootPosition.y < terrainHeight) {
            Vector3 pos = Owner.RootPosition;
            pos.y = terrainHeight;
            Owner.Root.transform.position = pos;
            KnockActionIsEnd();
        }
    }
}
