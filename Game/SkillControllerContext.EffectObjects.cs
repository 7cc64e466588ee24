/*
 * Drives the visible side of a running skill: it spawns pooled effect objects, sends hit,
 * hit-down, idle-hit and push reactions to target characters, keeps a tracked target position in
 * the skill FSM, and launches effect objects along straight, homing or Bezier flight paths. Every
 * method returns early while mSkillIsRunning is false; Update does this through
 * AutoRefreshSkillTargetPositionAction. Such calls do nothing, or they return null or an empty
 * string. The spawn methods fetch instances from the effect, line-effect or animator-effect
 * managers and record each UniqueID in mOwnedNormalEffectObjects; PlayEffectOnceWithDirectionBy
 * does so only without keepAlive. SetEffectObjectMaxAliveTime with keepAlive and
 * DeleteEffectObject take IDs back out of that collection. The flight methods need an
 * EffectInstanceController on the given object; they add the needed mover component if it is
 * missing, then place, orient and activate the object and start the mover.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SkillControllerContext : iManagedObjectInterface
{
    /// <summary>
    /// 显式指定特效的坐标和方向
    /// </summary>
    public GameObject PlayEffectOnceWithDirectionBy(Vector3 _effectPos,
                                                                Vector3 _LookAtPos,
                                                                Vector3 _LookToPos,
                                                                string _effectName,
                                                                float _effectTimeLenght,
                                                                bool keepAlive,
                                                                float _scaleFactor)
    {
        // Places one pooled effect and plays it once. The object is first put at _LookAtPos and
        // turned to face _LookToPos, then moved to _effectPos, so its heading is the direction
        // from _LookAtPos to _LookToPos wherever it ends up. With _LookAtPos (0,0,0) and
        // _LookToPos (0,0,5) it faces world +Z whatever _effectPos is. Returns null when the skill
        // is stopped or the pool yields nothing.
        if (!this.mSkillIsRunning)
        {
            return null;
        }

        //first let me get a effect object from the effect pool     
        if (_scaleFactor <= 0)
        {
            // A zero scale would collapse the effect and a negative one would mirror it, so any
            // value of 0 or less falls back to uniform scale 1; a value of 2 gives twice the
            // prefab size.
            _scaleFactor = 1f;
        }
        // Instances are taken from the shared effect pool by name and SkillEffectObjectType; a
        // null result ends the call with null before anything is changed.
        EffectInstanceController newEffect = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (newEffect == null)
        {
            return null;
        }
        // Stamps the instance with this context's unique ID and the attacker's ID before it is
        // shown.
        newEffect.BundingGlobalSkillControllerContextUniqueID = this.mUniqueSkillControllerContextID;
        newEffect.OwnerID = this.mAttackerID;
        // This temporary position is the point the LookAt below measures from; if _effectPos were
        // set first, the heading would be aimed from the wrong point.
        newEffect.gameObject.transform.position = _LookAtPos;
        newEffect.transform.localScale = Vector3.one * _scaleFactor;
        newEffect.gameObject.transform.LookAt(_LookToPos);
        newEffect.gameObject.transform.position = _effectPos;
        // Activated only after scale and pose are set, so it appears already in place.
        newEffect.gameObject.SetActive(true);

        // A negative length means the whole skill lifetime, SkillAliveTime, and a zero length
        // becomes 1. The zero check runs second, so a SkillAliveTime of 0 also ends up as 1.
        // Examples: -1 with SkillAliveTime 3 gives 3, 0 gives 1, and 2.5 stays 2.5.
        _effectTimeLenght = _effectTimeLenght < 0f ? this.SkillAliveTime : _effectTimeLenght;
        _effectTimeLenght = _effectTimeLenght == 0f ? 1f : _effectTimeLenght;
        uint checkSum = newEffect.PlayEffectOnce(_effectTimeLenght);

        // With keepAlive the effect is never registered in mOwnedNormalEffectObjects, so this
        // context does not count it among its owned effects.
        if (!keepAlive)
        {
            this.mOwnedNormalEffectObjects.Add(newEffect.UniqueID);
        }
        return newEffect.gameObject;
    }
    #region Skill Actions


    /// <summary>
    /// Per-frame entry point; its only work is the target-position refresh, which does its own
    /// gating.
    /// </summary>
    public void Update()
    {
        AutoRefreshSkillTargetPositionAction();
    }

    /// <summary>
    /// Writes the tracked target's root position into the FSM variable
    /// Skill_FsmVarName_SkillTarget_AutoTracePosition_Vec3, so FSM steps can follow a moving
    /// target. It does nothing unless the skill is running, an attacker exists, a target ID is set
    /// (0 means none) and AutoRefreshSkillTargetPosition is enabled.
    /// </summary>
    public void AutoRefreshSkillTargetPositionAction()
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }

        if (this.mAttackerRef == null)
        {
            return;
        }

        if (this.mSkillTargetCharacterID == 0)
        {
            return;
        }
        if (!this.AutoRefreshSkillTargetPosition)
        {
            return;
        }

        // 设置技能追踪坐标，每隔固定的Update周期执行一次
        if ((Time.frameCount - this.SkillStartTimeFrameMark) % AutoRefreshSkillTargetPositionTickLenght != 0)
        {
            // The refresh runs only every AutoRefreshSkillTargetPositionTickLenght frames, counted
            // from SkillStartTimeFrameMark. With a mark of 100 and a tick of 10, frames 110, 120
            // and 130 update the FSM, while frame 135 returns here.
            return;
        }


        // A skill aimed at its own caster reads the attacker directly instead of asking the
        // character manager.
        if (this.mSkillTargetCharacterID == this.mAttackerID)
        {
            this.SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_AutoTracePosition_Vec3, this.mAttackerRef.RootPosition);
        }
        else
        {
            // Other targets are looked up among characters in battle. A missing or unavailable
            // target leaves the last written position unchanged.
            iCharacterControllerBaseInterface targetCharacterControllerRef = cCharacterManager.GetCharacterInBattleAllGroup(this.mSkillTargetCharacterID);
            if (targetCharacterControllerRef == null)
            {
                return;
            }
            if (!targetCharacterControllerRef.AvailableTarget)
            {
                return;
            }
            this.SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillTarget_AutoTracePosition_Vec3, targetCharacterControllerRef.RootPosition);
        }
    }

    /// <summary>
    /// Forwards a normal hit to the target's HitedReceiverAgent, passing the point to look toward,
    /// the attacker and ExecHitLookAtAction. It is skipped for a stopped skill, a null target, or a
    /// target whose AvailableTarget is false.
    /// </summary>
    public void HitTargetAction(iCharacterControllerBaseInterface _targetRef, Vector3 _lookAtPosition)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }

        if (_targetRef == null)
        {
            return;
        }
        if (!_targetRef.AvailableTarget)
        {
            return;
        }
        _targetRef.HitedReceiverAgent.RespondSkillHitEvent(_lookAtPosition, this.mAttackerRef, this.ExecHitLookAtAction);
    }

    /// <summary>
    /// Same gating as HitTargetAction, but it raises the hit-down reaction instead.
    /// </summary>
    public void HitDownTargetAction(iCharacterControllerBaseInterface _targetRef, Vector3 _lookAtPosition)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_targetRef == null)
        {
            return;
        }
        if (!_targetRef.AvailableTarget)
        {
            return;
        }
        _targetRef.HitedReceiverAgent.RespondSkillHitDownEvent(_lookAtPosition, this.mAttackerRef, this.ExecHitLookAtAction);
    }

    /// <summary>
    /// Idle-hit variant: targets with AntiIdleHit set are skipped before availability is checked,
    /// so they never get an idle-hit reaction.
    /// </summary>
    public void IdleHitTargetAction(iCharacterControllerBaseInterface _targetRef, Vector3 _lookAtPosition)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_targetRef == null)
        {
            return;
        }
        if (_targetRef.AntiIdleHit)
        {
            return;
        }
        if (!_targetRef.AvailableTarget)
        {
            return;
        }
        _targetRef.HitedReceiverAgent.RespondSkillIdleHitEvent(_lookAtPosition, this.mAttackerRef, this.ExecHitLookAtAction);
    }

    /// <summary>
    /// Chooses between a heavy hit and a push from the Config.HitEffects entry selected by
    /// _skillExportType, and passes that entry's KnockUpHeight and KnockBackDis to the target.
    /// </summary>
    public void PushTargetAction(iCharacterControllerBaseInterface _targetRef, int _skillExportType, Vector3 _lookAtPosition)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }

        // Out-of-range export types are clamped, not rejected: -1 reads entry 0 and 5 reads entry
        // 2, so HitEffects must hold at least three entries.
        int skillExportID = Mathf.Clamp(_skillExportType, 0, 2);
        HitEffectPar par = this.Config.HitEffects[skillExportID];

        // An entry with neither knock-up nor knock-back enabled has nothing to apply, so the
        // method returns before the target is even examined.
        if ((!par.EnableKnockUp) && (!par.EnableKnockBack))
        {
            return;
        }
        if (_targetRef == null)
        {
            return;
        }

        if (!_targetRef.AvailableTarget)
        {
            return;
        }
        // Targets with AntiPush ignore both the push and the heavy-hit reaction.
        if (_targetRef.AntiPush)
        {
            return;
        }



        // IsHeavyHit sends the same height and distance to the heavy-hit reaction instead of the
        // plain push.
        if (par.IsHeavyHit)
        {
            _targetRef.HitedReceiverAgent.RespondSkillHeavyHitEvent(_lookAtPosition, par.KnockUpHeight, par.KnockBackDis, this.mAttackerRef, this.ExecHitLookAtAction);
        }
        else
        {
            _targetRef.HitedReceiverAgent.RespondSkillPushEvent(_lookAtPosition, par.KnockUpHeight, par.KnockBackDis, this.mAttackerRef, this.ExecHitLookAtAction);
        }
    }

    /// <summary>
    /// Spawns a pooled effect without placing or playing it; the caller positions it or hands it to
    /// a DirectFly method. It is stamped with this context and the attacker, scaled and always
    /// recorded as owned, then activated only if the pool returned it inactive.
    /// </summary>
    public GameObject CreateEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        if (!this.mSkillIsRunning)
        {
            return null;
        }
        // Same scale fallback as PlayEffectOnceWithDirectionBy: any value of 0 or less becomes 1.
        if (_scaleFactor <= 0)
        {
            _scaleFactor = 1f;
        }
        EffectInstanceController newEffect = DynamicEffectManager.Instance.GetObject(EffectObjectPrefabName, SkillEffectObjectType);
        if (newEffect == null)
        {
            return null;
        }
        newEffect.BundingGlobalSkillControllerContextUniqueID = this.mUniqueSkillControllerContextID;
        newEffect.OwnerID = this.mAttackerID;
        newEffect.transform.localScale = Vector3.one * _scaleFactor;

        this.mOwnedNormalEffectObjects.Add(newEffect.UniqueID);

        // Pooled objects may come back already active, so SetActive is called only when needed.
        if (!newEffect.gameObject.activeSelf)
        {
            newEffect.gameObject.SetActive(true);
        }

        return newEffect.gameObject;
    }

    /// <summary>
    /// Line-effect counterpart that uses LineEffectManager. Only ownership is recorded here; no
    /// scale, owner or context ID is set on the instance. Pair it with StickLineEffectToDummyObject
    /// to pin the line's ends.
    /// </summary>
    public GameObject CreateLineEffectObject(string LineEffectObjectPrefabName)
    {
        if (!this.mSkillIsRunning)
        {
            return null;
        }
        LineEffectInstanceController newEffect =
            LineEffectManager.Instance.GetObject(LineEffectObjectPrefabName, SkillEffectObjectType);

        if (newEffect == null)
        {
            return null;
        }
        this.mOwnedNormalEffectObjects.Add(newEffect.UniqueID);
        if (!newEffect.gameObject.activeSelf)
        {
            newEffect.gameObject.SetActive(true);
        }

        return newEffect.gameObject;
    }

    /// <summary>
    /// Animator-driven effect from AnimatorEffectManager. It is scaled and recorded as owned, but
    /// no owner or context ID is set on it. Its playback rate can later be changed through
    /// SetAnimatorEffectSpeed.
    /// </summary>
    public GameObject CreateAnimatorEffectObject(string EffectObjectPrefabName, float _scaleFactor)
    {
        if (!this.mSkillIsRunning)
        {
            return null;
        }
        if (_scaleFactor <= 0)
        {
            _scaleFactor = 1f;
        }
        AnimatorEffectInstanceController newEffect =
         AnimatorEffectManager.Instance.GetObject(EffectObjectPrefabName, SkillEffectObjectType);

        if (newEffect == null)
        {
            return null;
        }
        newEffect.transform.localScale = Vector3.one * _scaleFactor;

        this.mOwnedNormalEffectObjects.Add(newEffect.UniqueID);

        if (!newEffect.gameObject.activeSelf)
        {
            newEffect.gameObject.SetActive(true);
        }

        return newEffect.gameObject;
    }
    /// <summary>
    /// Sets EffectSpeed on the object's AnimatorEffectInstanceController; objects without one are
    /// ignored.
    /// </summary>
    public void SetAnimatorEffectSpeed(GameObject _object, float _speed = 1.0f)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }

        AnimatorEffectInstanceController Controller = _object.GetComponent<AnimatorEffectInstanceController>();
        if (Controller == null)
        {
            return;
        }
        // Speed is floored at 0.1 so the animation cannot stop or run backwards: 0 and -2 both
        // become 0.1, while 1.5 stays 1.5.
        _speed = Mathf.Max(0.1f, _speed);
        Controller.EffectSpeed = _speed;
    }
    /// <summary>
    /// Passes MaxAliveTime to the effect's controller. With keepAlive the effect is also removed
    /// from mOwnedNormalEffectObjects, which releases it from this context's ownership; without
    /// keepAlive, ownership stays as it was.
    /// </summary>
    public void SetEffectObjectMaxAliveTime(GameObject _object, float MaxAliveTime, bool keepAlive)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        EffectInstanceController Controller = _object.GetComponent<EffectInstanceController>();
        if (Controller == null)
        {
            return;
        }
        uint checkSum = Controller.SetMaxAliveTime(MaxAliveTime);
        if (keepAlive)
        {
            this.mOwnedNormalEffectObjects.Remove(Controller.UniqueID);
        }
    }

    /// <summary>
    /// Releases an effect early. Ownership is dropped first, even when the controller is already
    /// discarded. A positive DelayTime schedules destruction after that delay; zero or a negative
    /// value discards the effect at once. Objects without an EffectInstanceController are left
    /// untouched.
    /// </summary>
    public void DeleteEffectObject(GameObject _object, float DelayTime)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        EffectInstanceController Controller = _object.GetComponent<EffectInstanceController>();
        if (Controller != null)
        {
            this.mOwnedNormalEffectObjects.Remove(Controller.UniqueID);
            // An already discarded controller is not discarded a second time.
            if (!Controller.Discarded)
            {
                if (DelayTime > 0)
                {
                    Controller.SetDestoryTimeDelay(DelayTime);
                }
                else
                {
                    Controller.Discard(true, 0);
                }
            }
        }
    }
    /// <summary>
    /// Pins a line effect between two objects through NodeLinkManager: startDummyObject is linked
    /// to the controller's StartNode and endDummyObject to its EndNode. A null argument, or a
    /// missing LineEffectInstanceController, makes the method do nothing.
    /// </summary>
    public void StickLineEffectToDummyObject(GameObject lineEffectObject, GameObject startDummyObject, GameObject endDummyObject)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (lineEffectObject == null)
        {
            return;
        }

        if (startDummyObject == null)
        {
            return;
        }
        if (endDummyObject == null)
        {
            return;
        }
        LineEffectInstanceController Controller = lineEffectObject.GetComponent<LineEffectInstanceController>();
        if (Controller == null)
        {
            return;
        }
        if (!lineEffectObject.activeSelf)
        {
            lineEffectObject.SetActive(true);
        }

        NodeLinkManager.LinkObject(startDummyObject, Controller.StartNode);
        NodeLinkManager.LinkObject(endDummyObject, Controller.EndNode);
    }


    /// <summary>
    /// Fires the effect in a straight line from the attacker's skill shoot position, along the
    /// direction the attacker's root object faces. A zero speed returns without launching.
    /// ObjectAutoMoveFroward is added when missing and reused when already present.
    /// </summary>
    public void DirectFlyEffectObjectFromShootDummyObject(GameObject _object, float _FlySpeed)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        ObjectAutoMoveFroward moveController = _object.GetComponent<ObjectAutoMoveFroward>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoMoveFroward>();
        }

        Transform shootAnchor = this.mAttackerRef.GetSkillShootPosition();
        _object.transform.position = shootAnchor.position;
        // The rotation is reset first, so the object's forward is world +Z and the from-to
        // rotation computed next turns +Z onto the attacker's facing. If the attacker faces +X,
        // the result is a 90-degree turn about Y.
        _object.transform.rotation = Quaternion.identity;
        Quaternion shootAnchorRotationTreat = Quaternion.identity;
        shootAnchorRotationTreat.SetFromToRotation(_object.transform.forward, this.mAttackerRef.mCharacterRootGameObjectRef.transform.forward);
        _object.transform.rotation = shootAnchorRotationTreat;

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed);
    }

    /// <summary>
    /// Homing launch toward the hit dummy of _targetIDStr that is nearest the object's current
    /// position; that position is not changed here. Returns the dummy name reported for that
    /// character, or an empty string when the launch is rejected or no character is found.
    /// </summary>
    public string DirectFlyEffectObjectTraceToTargetNearestHitDummy(GameObject _object, float _FlySpeed, string _targetIDStr, float _traceRotateSpeed)
    {
        if (!this.mSkillIsRunning)
        {
            return string.Empty;
        }
        if (_object == null)
        {
            return string.Empty;
        }
        if (_FlySpeed == 0)
        {
            return string.Empty;
        }
        // A zero or negative turn rate falls back to 30, as in every tracing launch below.
        if (_traceRotateSpeed <= 0)
        {
            _traceRotateSpeed = 30f;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return string.Empty;
        }

        // noTarget is set when the character is unknown or has no nearest dummy object. The mover
        // is still started, with character ID 0 when no character was found.
        bool noTarget = false;

        GameObject dummyGameObject = null;
        string dummyName = string.Empty;
        iCharacterControllerBaseInterface purse = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr));
        if (purse == null)
        {
            noTarget = true;
        }
        else
        {
            // NearestHitDummy returns the name and, through its out parameter, the object; only
            // the object decides noTarget.
            dummyName = purse.NearestHitDummy(_object.transform.position, out dummyGameObject);
        }
        if (dummyGameObject == null)
        {
            noTarget = true;
        }

        ObjectAutoTraceForwardToTarget moveController = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        // Unlike the shoot-position launch, the current rotation is kept and pre-multiplied by the
        // from-to rotation. This turns the object's present forward onto the attacker's facing
        // instead of discarding its existing orientation.
        Quaternion shootAnchorRotationTreat = Quaternion.identity;
        shootAnchorRotationTreat.SetFromToRotation(_object.transform.forward, this.mAttackerRef.mCharacterRootGameObjectRef.transform.forward);
        _object.transform.rotation = shootAnchorRotationTreat * _object.transform.rotation;

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed,
                                   purse == null ? (ulong)0 : purse.ID,
                                   dummyName,
                                   noTarget, _traceRotateSpeed, false, 0f);
        return dummyName;
    }
    /// <summary>
    /// Flies along a Bezier path from _startPos to _targetPos and homes on the named dummy of the
    /// target character. The control offsets are given in the attacker root's local space. If the
    /// character is missing or lacks _dummyName, the name is cleared and the mover receives ID 0
    /// with an empty name.
    /// </summary>
    public void DirectFlyEffectObjectByBeizerPathAndTraceTargetSpecialDummy(GameObject _object,
                                                                            float _FlySpeed,
                                                                            Vector3 _startPos,
                                                                            Vector3 _startControlDeltaFactor,
                                                                            Vector3 _targetPos,
                                                                            Vector3 _targetControlDeltaFactor,
                                                                            float _traceAngle,
                                                                            string _targetIDStr,
                                                                            string _dummyName,
                                                                            float _traceRotateSpeed)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }

        if (_traceRotateSpeed <= 0)
        {
            _traceRotateSpeed = 30f;
        }

        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }
        ulong targetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        iCharacterControllerBaseInterface purse = cCharacterManager.GetCharacterInAllGroup(targetCharacterID);
        if (purse == null)
        {
            _dummyName = string.Empty;
        }
        else
        {
            // A character without the requested dummy is treated as if there were no character at
            // all.
            if (!purse.HasDummyObject(_dummyName))
            {
                purse = null;
                _dummyName = string.Empty;
            }
        }

        ObjectAutoMoveBeizerPathToTraceTarget moveController = _object.GetComponent<ObjectAutoMoveBeizerPathToTraceTarget>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoMoveBeizerPathToTraceTarget>();
        }
        // TransformVector applies the attacker root's rotation and scale but not its position, so
        // the factors stay offsets. With the root turned 90 degrees about Y at unit scale, (0,0,1)
        // becomes (1,0,0).
        _startControlDeltaFactor = this.mAttackerRef.Root.transform.TransformVector(_startControlDeltaFactor);
        _targetControlDeltaFactor = this.mAttackerRef.Root.transform.TransformVector(_targetControlDeltaFactor);

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        // The ID passed is 0 when the dummy name is empty or no character remains; otherwise it is
        // the character's ID.
        moveController.StartAction(_startPos, _startControlDeltaFactor,
                                   _targetPos, _targetControlDeltaFactor,
                                   _FlySpeed,
                                   String.IsNullOrEmpty(_dummyName) ? (ulong)0 : purse == null ? (ulong)0 : purse.ID,
                                   _dummyName, _traceAngle, _traceRotateSpeed);
    }

    /// <summary>
    /// Bezier flight like the special-dummy version, but the dummy is the target's hit dummy
    /// nearest the object's current position. Returns that dummy name, or an empty string when the
    /// skill is stopped, the launch is rejected or the character is not found.
    /// </summary>
    public string DirectFlyEffectObjectByBeizerPathAndTraceTargetNearestDummy(GameObject _object,
                                                                                    float _FlySpeed,
                                                                                    Vector3 _startPos,
                                                                                    Vector3 _startControlDeltaFactor,
                                                                                    Vector3 _targetPos,
                                                                                    Vector3 _targetControlDeltaFactor,
                                                                                    float _traceAngle,
                                                                                    string _targetIDStr,
                                                                                    float _traceRotateSpeed)
    {
        if (!this.mSkillIsRunning)
        {
            return string.Empty;
        }
        if (_object == null)
        {
            return string.Empty;
        }
        if (_FlySpeed == 0)
        {
            return string.Empty;
        }

        if (_traceRotateSpeed <= 0)
        {
            _traceRotateSpeed = 30f;
        }

        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return string.Empty;
        }
        GameObject dummyGameObject = null;

        string dummyName = string.Empty;
        ulong targetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);

        iCharacterControllerBaseInterface purse = cCharacterManager.GetCharacterInAllGroup(targetCharacterID);

        if (purse != null)
        {
            dummyName = purse.NearestHitDummy(_object.transform.position, out dummyGameObject);
        }

        ObjectAutoMoveBeizerPathToTraceTarget moveController = _object.GetComponent<ObjectAutoMoveBeizerPathToTraceTarget>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoMoveBeizerPathToTraceTarget>();
        }
        _startControlDeltaFactor = this.mAttackerRef.Root.transform.TransformVector(_startControlDeltaFactor);
        _targetControlDeltaFactor = this.mAttackerRef.Root.transform.TransformVector(_targetControlDeltaFactor);

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_startPos, _startControlDeltaFactor,
                                   _targetPos, _targetControlDeltaFactor,
                                   _FlySpeed,
                                   purse == null ? (ulong)0 : purse.ID,
                                   dummyName, _traceAngle, _traceRotateSpeed);
        return purse == null ? string.Empty : dummyName;
    }


    /// <summary>
    /// Homing launch from wherever the object already is, turned toward the attacker's facing as in
    /// the nearest-dummy launch. The target is given directly as an ID string and a dummy name.
    /// noTarget is set when the parsed ID is 0 or the name is empty; whether the character exists
    /// is not checked here.
    /// </summary>
    public void DirectFlyEffectObjectTraceToTarget(GameObject _object, float _FlySpeed, string _targetIDStr, string _targetDummyObjectName, float _traceRotateSpeed)
    {        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }
        if (_traceRotateSpeed <= 0)
        {
            _traceRotateSpeed = 30f;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        bool noTarget = false;        // 追踪目标ID
        ulong traceTargetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (traceTargetCharacterID == 0)
        {
            noTarget = true;
        }
        if (String.IsNullOrEmpty(_targetDummyObjectName))
        {
            noTarget = true;
        }

        ObjectAutoTraceForwardToTarget moveController = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        Quaternion shootAnchorRotationTreat = Quaternion.identity;
        shootAnchorRotationTreat.SetFromToRotation(_object.transform.forward, this.mAttackerRef.mCharacterRootGameObjectRef.transform.forward);
        _object.transform.rotation = shootAnchorRotationTreat * _object.transform.rotation;

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed,
                                   traceTargetCharacterID,
                                   _targetDummyObjectName,
                                   noTarget, _traceRotateSpeed, false, 0f);
    }

    /// <summary>
    /// Same target handling as DirectFlyEffectObjectTraceToTarget. Here the object first moves to
    /// the attacker's skill shoot position, and its rotation is reset before it is turned to the
    /// attacker's facing, as in DirectFlyEffectObjectFromShootDummyObject.
    /// </summary>
    public void DirectFlyEffectObjectFromShootDummyObjectTraceToTarget(GameObject _object, float _FlySpeed, string _targetIDStr, string _targetDummyObjectName, float _traceRotateSpeed)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }

        if (_traceRotateSpeed <= 0)
        {
            _traceRotateSpeed = 30f;
        }

        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        bool noTarget = false;        // 追踪目标ID
        ulong traceTargetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (traceTargetCharacterID == 0)
        {
            noTarget = true;
        }

        if (String.IsNullOrEmpty(_targetDummyObjectName))
        {
            noTarget = true;
        }

        ObjectAutoTraceForwardToTarget moveController = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        Transform shootAnchor = this.mAttackerRef.GetSkillShootPosition();
        _object.transform.position = shootAnchor.position;

        _object.transform.rotation = Quaternion.identity;
        Quaternion shootAnchorRotationTreat = Quaternion.identity;
        shootAnchorRotationTreat.SetFromToRotation(_object.transform.forward, this.mAttackerRef.mCharacterRootGameObjectRef.transform.forward);
        _object.transform.rotation = shootAnchorRotationTreat;

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed,
                                   traceTargetCharacterID,
                                   _targetDummyObjectName,
                                   noTarget, _traceRotateSpeed, false, 0f);
    }

    /// <summary>
    /// Straight launch from a named dummy object on the attacker. With _useEffectPar1 the given
    /// speed is replaced by Config.SkillPar_EffectPar1, and a resulting 0 still cancels the launch.
    /// </summary>
    public void DirectFlyEffectObjectFromSpecialDummyObject(GameObject _object, float _FlySpeed, string _startDummyObjectName, Vector3 _offset, Vector3 _localAngleDelta, bool _useEffectPar1)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_useEffectPar1)
        {
            _FlySpeed = this.Config.SkillPar_EffectPar1;
        }

        if (_FlySpeed == 0)
        {
            return;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        ObjectAutoMoveFroward moveController = _object.GetComponent<ObjectAutoMoveFroward>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoMoveFroward>();
        }

        GameObject shootAnchor = this.mAttackerRef.GetDummyObject(_startDummyObjectName);
        // Parenting to the attacker root for a moment makes _localAngleDelta and _offset relative
        // to that root. Detaching afterwards keeps the resulting world pose, so the object does
        // not move with the attacker. At unit root scale, an _offset of (0,0,1) starts the object
        // one unit past the dummy along the root's forward.
        _object.transform.parent = this.mAttackerRef.Root.transform;
        _object.transform.localEulerAngles = _localAngleDelta; // 方向角欧拉角增量
        _object.transform.position = shootAnchor.transform.position;
        _object.transform.localPosition += _offset; // 此处是appanage的位移增量，指的是模型的localPosition
        _object.transform.parent = null;

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed);
    }
    /// <summary>
    /// Homing launch that starts at a dummy on any character in battle, named by _specialEntityID
    /// and _startDummyObjectName. _errorStartPos is used instead when either string is empty, the
    /// entity is not found among battle characters, or it lacks that dummy. _offset is then added
    /// in world space, unlike the root-relative offset of the attacker-dummy launches.
    /// </summary>
    public void DirectFlyEffectObjectFromSpecialEntitySpecialDummyObjectTraceToTarget(GameObject _object,
                                                                                      float _FlySpeed,
                                                                                      string _specialEntityID,
                                                                                      string _startDummyObjectName,
                                                                                      Vector3 _errorStartPos,
                                                                                      string _targetIDStr,
                                                                                      string _targetDummyObjectName,
                                                                                      Vector3 _offset,
                                                                                      float _traceRotateSpeed)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }
        if (_traceRotateSpeed <= 0)
        {
            _traceRotateSpeed = 30f;
        }

        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        bool noTarget = false;        // 追踪目标ID
        ulong traceTargetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (traceTargetCharacterID == 0)
        {
            noTarget = true;
        }
        if (String.IsNullOrEmpty(_targetDummyObjectName))
        {
            noTarget = true;
        }

        ObjectAutoTraceForwardToTarget moveController = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        Vector3 startPos = _errorStartPos;
        if (!(String.IsNullOrEmpty(_specialEntityID) || String.IsNullOrEmpty(_startDummyObjectName)))
        {
            iCharacterControllerBaseInterface specialEntity = cCharacterManager.GetCharacterInBattleAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(_specialEntityID));
            if (specialEntity != null)
            {
                if (specialEntity.HasDummyObject(_startDummyObjectName))
                {
                    GameObject shootAnchor = specialEntity.GetDummyObject(_startDummyObjectName);
                    startPos = shootAnchor.transform.position;
                }
            }
        }

        startPos += _offset;
        // The object is detached and its world rotation zeroed, so it starts at startPos facing
        // world +Z, with any previous parent or orientation discarded.
        _object.transform.parent = null;
        _object.transform.position = Vector3.zero;
        _object.transform.eulerAngles = Vector3.zero;
        _object.transform.position = startPos;

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed,
                                   traceTargetCharacterID,
                                   _targetDummyObjectName,
                                   noTarget,
                                   _traceRotateSpeed, false, 0f);
    }

    /// <summary>
    /// Homing counterpart of DirectFlyEffectObjectFromSpecialDummyObject. It uses the same
    /// root-relative placement at the attacker's dummy, but with a zero local angle, so the object
    /// starts aligned with the attacker root.
    /// </summary>
    public void DirectFlyEffectObjectFromSpecialDummyObjectTraceToTarget(GameObject _object, float _FlySpeed, string _startDummyObjectName, string _targetIDStr, string _targetDummyObjectName, Vector3 _offset, float _traceRotateSpeed)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }
        if (_traceRotateSpeed <= 0)
        {
            _traceRotateSpeed = 30f;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }
        bool noTarget = false;        // 追踪目标ID
        ulong traceTargetCharacterID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        if (traceTargetCharacterID == 0)
        {
            noTarget = true;
        }
        if (String.IsNullOrEmpty(_targetDummyObjectName))
        {
            noTarget = true;
        }

        ObjectAutoTraceForwardToTarget moveController = _object.GetComponent<ObjectAutoTraceForwardToTarget>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoTraceForwardToTarget>();
        }

        GameObject shootAnchor = this.mAttackerRef.GetDummyObject(_startDummyObjectName);
        _object.transform.parent = this.mAttackerRef.Root.transform;
        _object.transform.localEulerAngles = Vector3.zero;
        _object.transform.position = shootAnchor.transform.position;
        _object.transform.localPosition += _offset; // 此处是appanage的位移增量，指的是模型的localPosition
        _object.transform.parent = null;

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed,
                                   traceTargetCharacterID,
                                   _targetDummyObjectName,
                                   noTarget, _traceRotateSpeed, false, 0f);
    }
    /// <summary>
    /// Straight launch from the attacker's skill shoot position, aimed with LookAt at a fixed world
    /// point; the mover receives only the speed.
    /// </summary>
    public void DirectFlyEffectObjectFromShootDummyObjectToTarget(GameObject _object, float _FlySpeed, Vector3 _targetPos)
    {        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        ObjectAutoMoveFroward moveController = _object.GetComponent<ObjectAutoMoveFroward>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoMoveFroward>();
        }

        Transform shootAnchor = this.mAttackerRef.GetSkillShootPosition();
        _object.transform.position = shootAnchor.position;
        _object.transform.LookAt(_targetPos);

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed);
    }

    /// <summary>
    /// Bezier flight between two fixed world points with no target tracking. The control offsets
    /// are converted from the attacker root's local space, as in the tracing Bezier launches.
    /// </summary>
    public void DirectFlyEffectObjectFromPositionToTargetPositionByBeizerPath(GameObject _object,
                                                                                 float _FlySpeed,
                                                                                 Vector3 _startPos,
                                                                                 Vector3 _startControlDeltaFactor,
                                                                                 Vector3 _targetPos,
                                                                                 Vector3 _targetControlDeltaFactor)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        ObjectAutoMoveBeizerPathToTargetPosition moveController = _object.GetComponent<ObjectAutoMoveBeizerPathToTargetPosition>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoMoveBeizerPathToTargetPosition>();
        }

        _startControlDeltaFactor = this.mAttackerRef.Root.transform.TransformVector(_startControlDeltaFactor);
        _targetControlDeltaFactor = this.mAttackerRef.Root.transform.TransformVector(_targetControlDeltaFactor);

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_startPos, _startControlDeltaFactor,
                                   _targetPos, _targetControlDeltaFactor,
                                   _FlySpeed);
    }

    /// <summary>
    /// Straight launch like DirectFlyEffectObjectFromShootDummyObjectToTarget, except that it
    /// starts at the caller-supplied _shootPos instead of the attacker's shoot position.
    /// </summary>
    public void DirectFlyEffectObjectFromShootDummyObjectFromPositionToTarget(GameObject _object, float _FlySpeed, Vector3 _shootPos, Vector3 _targetPos)
    {
        if (!this.mSkillIsRunning)
        {
            return;
        }
        if (_object == null)
        {
            return;
        }
        if (_FlySpeed == 0)
        {
            return;
        }
        EffectInstanceController fxController = _object.GetComponent<EffectInstanceController>();
        if (fxController == null)
        {
            return;
        }

        ObjectAutoMoveFroward moveController = _object.GetComponent<ObjectAutoMoveFroward>();
        if (moveController == null)
        {
            moveController = _object.AddComponent<ObjectAutoMoveFroward>();
        }

        _object.transform.position = _shootPos;
        _object.transform.LookAt(_targetPos);

        if (!_object.activeSelf)
        {
            _object.SetActive(true);
        }
        moveController.StartAction(_FlySpeed);
    }
    #endregion
}
