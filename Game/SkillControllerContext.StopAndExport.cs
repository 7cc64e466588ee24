/*
 * Tears down a running skill instance and feeds gameplay events into its PlayMaker state machines.
 * Stop undoes the temporary effects a run switched on, such as avatar masks, camera culling, muted
 * music, hidden characters, paused animation, a swapped weapon, owned buffs and target lists, each
 * guarded by its own member flag. It then calls ClearSkillControllerContext, which discards pooled
 * effect objects and hands the instance to the exec module agent's discard list.
 * UnloadSkillControllerContext and Destory release references, and Destory also returns the root
 * GameObject to the pool. The event handlers check mSkillIsRunning, write FSM variables with
 * SetSkillFsmParameter and only then send the FSM event, so each event sees the values written for
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using XLua;
using ProtoBuf;
using ProtoBuf.Serializers;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

public partial class SkillControllerContext : iManagedObjectInterface
{
    /// <summary>
    /// Discards the timers this run created: the IDs collected in mUsedTimerIDList go through
    /// TimeDispatcher, and the single event fields and the delayed round-attack events go through
    /// TimerEventCreater.
    /// </summary>
    private void DiscardAllTimer()
    {
        if (mUsedTimerIDList.Count > 0)
        {
            for (int i = 0; i < mUsedTimerIDList.Count; i++)
            {
                TimeDispatcher.Discard(mUsedTimerIDList[i]);
            }
        }
        // The list is cleared whether or not it held IDs; the Count check above only skips an
        // empty loop.
        mUsedTimerIDList.Clear();

        // Each event field is set to null after its discard, so calling this method again does not
        // discard the same event twice.
        if (_AutoFinishedEvent != null)
        {
            TimerEventCreater.Discard(_AutoFinishedEvent);
            _AutoFinishedEvent = null;
        }

        if (_SkillChantEvent != null)
        {
            TimerEventCreater.Discard(_SkillChantEvent);
            _SkillChantEvent = null;
        }

        if (_SkillLeadingEvent != null)
        {
            TimerEventCreater.Discard(_SkillLeadingEvent);
            _SkillLeadingEvent = null;
        }

        if (_PauseAnimationTimeEvent != null)
        {
            TimerEventCreater.Discard(_PauseAnimationTimeEvent);
            _PauseAnimationTimeEvent = null;
        }

        // The delayed round-attack events are discarded one by one before the list is emptied, so
        // no entry is left pointing to a discarded event.
        if (mUsedDelayAttackAllTargetInRoundEventObjects.Count > 0)
        {
            for (int i = 0; i < mUsedDelayAttackAllTargetInRoundEventObjects.Count; ++i)
            {
                TimerEventCreater.Discard(mUsedDelayAttackAllTargetInRoundEventObjects[i]);
            }
            mUsedDelayAttackAllTargetInRoundEventObjects.Clear();
        }
    }

    /// <summary>
    /// Stops the ghost effect only when it was set to auto-play, then hides the skill's root object
    /// if it is still active.
    /// </summary>
    private void ShutdownMainController()
    {
        if (IsAutoPlayGhostEffect)
        {
            StopGhostEffect();
        }

        if (SkillPrimaryController.activeSelf) SkillPrimaryController.SetActive(false);
    }

    /// <summary>
    /// Adds an avatar mask to the attacker at most once per run. It works only while the skill
    /// runs, is skipped when the mask flag is already set, and requires ChangeLock == 1.
    /// ChangePriority picks the mask: 0 buff, 1 debuff, 2 both, 3 the general mask. For example,
    /// ChangePriority 2 calls both the buff and debuff add methods and sets the flag.
    /// </summary>
    public void AddDisTranAvatarMask()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (mSkillEnableDisTranAvatarMask)
        {
            return;
        }

        // Any ChangeLock other than 1, or any ChangePriority outside 0 to 3, adds nothing and
        // leaves the flag false, so a later removal is skipped too.
        if (Config.BindSkillSpellData.ChangeLock == 1)
        {
            if (Config.BindSkillSpellData.ChangePriority == 0)
            {
                mAttackerRef.AddDisBuffTranAvatarMask();
                mSkillEnableDisTranAvatarMask = true;
            }
            else if (Config.BindSkillSpellData.ChangePriority == 1)
            {
                mAttackerRef.AddDisDebuffTranAvatarMask();
                mSkillEnableDisTranAvatarMask = true;
            }
            else if (Config.BindSkillSpellData.ChangePriority == 2)
            {
                mAttackerRef.AddDisBuffTranAvatarMask();
                mAttackerRef.AddDisDebuffTranAvatarMask();
                mSkillEnableDisTranAvatarMask = true;
            }
            else if (Config.BindSkillSpellData.ChangePriority == 3)
            {
                mAttackerRef.AddDisTranAvatarMask();
                mSkillEnableDisTranAvatarMask = true;
            }
        }
    }
    /// <summary>
    /// Removal on request is ignored when the skill is not running. Stop removes the mask on its
    /// own when the run ends.
    /// </summary>
    public void ManualDelDisTranAvatarMask()
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (mSkillEnableDisTranAvatarMask)
        {
            DelDisTranAvatarMask();
        }
    }
    /// <summary>
    /// Removes the same mask or masks that AddDisTranAvatarMask added, chosen by the same
    /// ChangeLock and ChangePriority. The config must be the same at add and delete time, or the
    /// removal will not match the add.
    /// </summary>
    private void DelDisTranAvatarMask()
    {
        if (mSkillEnableDisTranAvatarMask == false)
        {
            return;
        }

        if (Config.BindSkillSpellData.ChangeLock == 1)
        {
            if (Config.BindSkillSpellData.ChangePriority == 0)
            {
                mAttackerRef.DelDisBuffTranAvatarMask();
            }
            else if (Config.BindSkillSpellData.ChangePriority == 1)
            {
                mAttackerRef.DelDisDebuffTranAvatarMask();
            }
            else if (Config.BindSkillSpellData.ChangePriority == 2)
            {
                mAttackerRef.DelDisBuffTranAvatarMask();
                mAttackerRef.DelDisDebuffTranAvatarMask();
            }
            else if (Config.BindSkillSpellData.ChangePriority == 3)
            {
                mAttackerRef.DelDisTranAvatarMask();
            }
        }

        // The flag is cleared even when no removal branch ran, so the next run can add a mask
        // again.
        mSkillEnableDisTranAvatarMask = false;
    }



    /// <summary>
    /// 停止技能(和技能结束事件几乎一样)
    /// </summary>
    private void Stop()
    {
        // Every cleanup step below is guarded by the flag that marks what the run turned on. The
        // helpers reset their own flags, so Stop undoes only what was actually applied.
        if (mSkillEnableDisTranAvatarMask)
        {
            DelDisTranAvatarMask();
        }

        // The finished event is reported before any of the skill's state is torn down.
        SyncReportSkillFinishedEvent();

        if (mNeedResetDefaultMainCameraCulling)
        {
            // Culling is reset only when this skill changed it, and the flag is cleared so the
            // reset does not happen twice.
            cMainCameraManager.ResetToDefaultCameraCullingMask();
            mNeedResetDefaultMainCameraCulling = false;
        }

        if (mSkillDisplayUTimeProgress)
        {
            SkillStopTimeProgress();
        }

        if (SkillMuteBGMusicFlag)
        {
            SkillUnMuteBGMusic();
        }

        // The root controller is deactivated and the shared data discarded before the camera movie
        // and character state are restored.
        ShutdownMainController();
        DiscardGlobalShareData();

        if (mMasterBindCameraMoiveIsPlay)
        {
            SkillStopCameraMovie();
        }

        // ------------------
        // 10月5号新需求：角色移动期间，技能表现被强行终止。在角色原地站住时会继续表现
        // 因此在技能结束时判断是否还隐藏角色，如果隐藏角色就立刻将其重新显示
        // ------------------
        if (mCharacterIsHidden)
        {
            // ShowCharacterOnExit checks the flag itself and clears it, so the check here only
            // avoids a call.
            ShowCharacterOnExit();
        }



        // The melee weapon attack object is turned off when the run had enabled it.
        if (mIsEnableWeaponAttackObject)
        {
            DisableMeleeWeaponAttackObject();
        }

        if (CameraActionIsPlay)
        {
            StopCameraAction();
        }

        // 暂时解决特殊技能例如山贼5和炸弹套组合时效果未正常消除的问题
        ChantLeadingEndEventOnExit();
        // These two run with no flag check, so they are called on every stop.
        HideAllCharacterStickEffectOnExit();

        // ------------------
        // 2月5号需求：单人测试场景下，角色之间会存在技能挡格现象
        // 其中一个角色正在使用某技能，而另一个角色使用另一技能去击中伤害这个角色
        // 如果对方技能动作完成速度大于当前正在播放的技能，会造成技能动作被强制中断的情况
        // 这时，会触发当前播放技能的受击动作，即技能挡格
        // 为了解决这问题，需要添加保护，禁止角色技能中的受击动作，直到当前技能完成
        // 遇到特别情况（角色构架问题等）导致技能控制代码未正确释放时，角色将持续地无法播放受击动作
        // 为了解决这个问题，在每个技能播放结束后，SkillControllerContext进行了保护性的解锁角色受击动作
        // ------------------
        if (mPauseCharacter)
        {
            // Resumes the attacker's paused animation and clears mPauseCharacter.
            ResumeCharacterAnimationOnExit();
        }

        if (mIsActivedWeaponFlag)
        {
            RestoreDefaultWeaponOnExit();
        }

        // Makes the attacker lockable and valid again. The flag is not reset here.
        if (mDisableBeAutoLockedFlag)
        {
            mAttackerRef.AutoLocked = true;
            mAttackerRef.EntityValid = true;
        }

        // Each owned buff is looked up by its ID. A buff whose context no longer exists returns
        // null and is skipped, and the ID list is cleared in any case.
        if (mOwnedBuffs.Count > 0)
        {
            for (int i = 0; i < mOwnedBuffs.Count; ++i)
            {
                BuffControllerContext BufferControllerContextRef = BuffControllerContextManager.Instance.GetBuffControllerContext(mOwnedBuffs[i]);
                if (BufferControllerContextRef != null)
                {
                    BufferControllerContextRef.OwnedSkillFinished();
                }
            }
        }
        mOwnedBuffs.Clear();

        // The target collections are null-checked before clearing. Clearing them makes the next
        // run start with no targets left over from this one.
        if (mSkillFriendTargetIDList != null)
        {
            mSkillFriendTargetIDList.Clear();
        }

        if (mSkillValidSelectedTargetsDict != null && mSkillValidSelectedTargetsDict.Count > 0)
        {
            mSkillValidSelectedTargetsDict.Clear();
        }

        if (mSkillUnSelectedTargetsList != null && mSkillUnSelectedTargetsList.Count > 0)
        {
            mSkillUnSelectedTargetsList.Clear();
        }

        if (mSkillSelectedTargetsList != null && mSkillSelectedTargetsList.Count > 0)
        {
            mSkillSelectedTargetsList.Clear();
        }

        if (mSkillTotalTargetsList != null && mSkillTotalTargetsList.Count > 0)
        {
            mSkillTotalTargetsList.Clear();
        }

        if (mSkillTotalTargetsExPreList != null && mSkillTotalTargetsExPreList.Count > 0)
        {
            mSkillTotalTargetsExPreList.Clear();
        }

        // Resets the pre-selected target to 0, the same value the fields below are reset to.
        PreSelectedTargetID = 0;


        // 清除当前轮攻击目标列表
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            // Each EnemyTargetData is handed back to SimpleObjectPoolManager before the list is
            // cleared, so no entry may be used after this point.
            for (int i = 0; i < RoundAttackTargetList.Count; ++i)
            {
                SimpleObjectPoolManager.Instance.Discard<EnemyTargetData>(RoundAttackTargetList[i]);
            }

            RoundAttackTargetList.Clear();
        }

        // Reactivates characters this skill hid. IDs that no longer resolve, or characters that
        // are already active, are skipped, and the list is cleared either way.
        if (HideCharcter.Count > 0)
        {
            for (int i = 0; i < HideCharcter.Count; i++)
            {
                iCharacterControllerBaseInterface controller = cCharacterManager.GetCharacterInAllGroup(HideCharcter[i]);
                if (controller == null)
                    continue;
                if (controller.IsActived)
                    continue;
                controller.Actived_Command();
            }
            HideCharcter.Clear();
        }

        // Runs after all flag-driven restores, so the instance reaches the discard list only once
        // its effects are undone.
        ClearSkillControllerContext();

        // A death skill tells the attacker it has finished only after the context has been
        // cleared.
        if (IsDeadSkill)
        {
            mAttackerRef.DeadSkillIsFinished();
        }
    }

    /// <summary>
    /// The flag check makes a second call do nothing.
    /// </summary>
    private void ShowCharacterOnExit()
    {
        if (mCharacterIsHidden == false) 
        {
            return;
        }
        mAttackerRef.ProcessShow();
        mCharacterIsHidden = false;
    }

    /// <summary>
    /// Guarded the same way: the animation is resumed once and the flag is then cleared.
    /// </summary>
    private void ResumeCharacterAnimationOnExit()
    {
        if (mPauseCharacter == false)
        {
            return;
        }
        mAttackerRef.AnimationModuleAgent.ResumeAction();
        mPauseCharacter = false;
    }

    /// <summary>
    /// Has no guard of its own. The caller checks mIsActivedWeaponFlag before calling.
    /// </summary>
    private void RestoreDefaultWeaponOnExit()
    {
        mAttackerRef.RestoreDefaultWeapon();
        mIsActivedWeaponFlag = false;
    }

    /// <summary>
    /// Clears the skill data, then discards the dynamic attack effects and normal effects this
    /// instance owns through DynamicObjectManager, and finally queues the instance for collection.
    /// </summary>
    public void ClearSkillControllerContext()
    {
        ClearSkillData();



        // The two effect lists are emptied right after their objects are discarded, so a second
        // clear does not discard them again.
        if (mOwnedDynamicAttackEffectObjects.Count > 0)
        {
            for (int i = 0; i < mOwnedDynamicAttackEffectObjects.Count; ++i)
            {
                DynamicObjectManager.DirectDiscard(mOwnedDynamicAttackEffectObjects[i]);
            }
            mOwnedDynamicAttackEffectObjects.Clear();
        }

        if (mOwnedNormalEffectObjects.Count > 0)
        {
            for (int i = 0; i < mOwnedNormalEffectObjects.Count; ++i)
            {
                DynamicObjectManager.DirectDiscard(mOwnedNormalEffectObjects[i]);
            }
            mOwnedNormalEffectObjects.Clear();
        }





        // 资源正常释放后，将此SkillControllerContext放入SkillExecModuleAgent的废弃池，
        // 以便于SkillExecModuleAgent回收所有Discard的池对象，应付调用者可能不会调用
        // SkillExecModuleAgent的Stop方法，可以在Update方法中定期回收
        mSkillExecModuleAgentRef.AddDiscardSkillInstanceToDiscardList(this);
    }

    /// <summary>
    /// Detaches the instance from its attacker and the module agents. ReleaseAttackerOnExit runs
    /// while mAttackerRef is still set, because the fields are only nulled afterwards.
    /// </summary>
    public void UnloadSkillControllerContext()
    {
        if (mIsHasAttackerControl)
        {
            ReleaseAttackerOnExit();
        }






        ClearSkillFsmUnityObjectRef();

        mAttackerRef = null;
        // The manual-stop release flag is reset to false together with the attacker ID and
        // references, so the next bind starts clean.
        ReleaseActtackerInManualStop = false;
        mAttackerID = 0;
        mSkillExecModuleAgentRef = null;
        mCharacterCommandInterfaceAgentRef = null;
        mCharacterHitedReceiverAgentRef = null;
        mEvniDataSupportSyncModuleAgentRef = null;


        // The (GameObject) cast selects the GameObject overload of SetSkillFsmParameter, so the
        // FSM's attacker root variable is cleared.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Attacker_Root_GameObject, (GameObject)null);

        // Runs last, after every reference to the old attacker has been dropped.
        ResetBackupDataToSkillPrimaryController();
    }

    /// <summary>
    /// Ends the boss-appear effect in the battle UI.
    /// </summary>
    private void _StopBossAppearEffect()
    {
        UIBattleWndDAL.Instance.EndBossAppear();
    }

    /// <summary>
    /// Final disposal. The instance is removed from the look-back dictionary first, then the root
    /// object is unbound, unparented and returned to the pool, the references are dropped and the
    /// Lua context is disposed before the base Destory.
    /// </summary>
    public override void Destory()
    {
        SkillControllerContextManager.DelFromLookBackDict(this as SkillControllerContext);

        if (SkillPrimaryController != null)
        {
            // The FSM references held by the root object are cleared before the object goes back
            // to the pool.
            ClearSkillFsmUnityObjectRef();

            // 解除绑定到ManualObject中的SkillController方法
            BindContextActionInterfaceAgent bindAgent = SkillPrimaryController.GetComponent<BindContextActionInterfaceAgent>();
            if (bindAgent != null)
            {
                bindAgent.Unbind();
            }

            // 取消Parent
            if (SkillPrimaryController.transform.parent != null)
            {
                // Unparenting before the pool discard keeps the pooled object from staying under
                // its old parent.
                SkillPrimaryController.transform.parent = null;
            }

            GameObjectPoolManager.Instance.Discard(SkillPrimaryController);
        } 
        // Set to null even when there was no root object, so later null checks see a consistent
        // state.
        SkillPrimaryController = null;


        mAttackerRef = null;
        mSkillExecModuleAgentRef = null;

        FsmMainController = null;
        FsmHitEventHandler = null;
        FsmActionController = null;
        FsmSkillEffectHandler = null;
        FsmCharacterPositionController = null;

        // Emptying mAllFsms drops the index-aligned FSM slots that GetSkillControllerFsm filled.
        mAllFsms.Clear();

        mSkillControllerContextConfigDataRef = null;

        // Disposes the Lua context before the base class finishes tearing down.
        DisposeLuaContext();

        


        base.Destory();
    }



    /// <summary>
    /// 玩家主动选单个攻击对象，然后触发状态机相应技能动作
    /// </summary>
    /// <param name="TargetCharacterID"></param>
    public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos, Vector3 TargetDamageObjectPos)
    {
        // Stores the player's chosen position and target in FSM variables, then sends the select
        // event. The ulong ID is turned into its string form because the FSM variable is a string.
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_Position_vec3, TargetPos);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_AttackableTarget_CharacterID_string, cCharacterManager.GetCharacterStringIDFromUlongID(TargetCharacterID));

        Vector2 pos = new Vector2(TargetDamageObjectPos.x, TargetDamageObjectPos.z);
        Vector3 result = TargetDamageObjectPos;
        result.y = NavigationCommon.GetGroundHeight(pos);
        


        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_AttackableTarget_ShootTarget_Position_vec3, TargetDamageObjectPos);

        // The event is sent last, after the position, target and shoot position variables are
        // written.
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Player_SelectAttackableTarget);
    }

    /// <summary>
    /// 玩家主动选一个地点状态机相应技能动作
    /// </summary>
    /// <param name="TargetPos"></param>
    public void SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        // Ignored unless the skill is running. Otherwise only the ground position is written
        // before the ground-select event.
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_Position_vec3, TargetPos);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_Player_SelectGround);
    }

    private void GetSkillControllerFsm()
    {
        // The FSM references come from the SkillControllerDescData component on the root object.
        // If that component is missing, the fields keep whatever values they had before.
        SkillControllerDescData pSkillControllerDescData =
            SkillPrimaryController.GetComponent<SkillControllerDescData>();

        if (pSkillControllerDescData != null)
        {
            FsmMainController = pSkillControllerDescData.mFsmMainControllerRef;
            FsmHitEventHandler = pSkillControllerDescData.mFsmHitEventHandlerRef;
            FsmActionController = pSkillControllerDescData.mFsmActionControllerRef;
            FsmSkillEffectHandler = pSkillControllerDescData.mFsmSkillEffectHandlerRef;
            FsmSkillAttributeHandler = pSkillControllerDescData.mFsmSkillAttributeHandlerRef;
            FsmCharacterPositionController = pSkillControllerDescData.mFsmCharacterPositionControllerRef;
        }




        // 将FSM载入AllFsms
        mAllFsms.Clear();
        // mAllFsms is filled by SkillFsmIndicator order, so the list index of each machine equals its enum
        // value; a slot is added even when the machine is null so the later indexes stay aligned.
        for (int i = 0; i <= (int)SkillFsmIndicator.CharacterPositionController; ++i)
        {
            PlayMakerFSM CurFsm = GetFsm((SkillFsmIndicator)i);
            // The loop bound is the last enum member, so a new SkillFsmIndicator added after
            // CharacterPositionController is left out of mAllFsms until this bound is
            // moved.
            mAllFsms.Add(CurFsm); // 即便是空，与枚举值也一一对应
        }
    }

    private void InitComponentInnerLink()
    {
    }

    /// <summary>
    /// Copies each configured user value into the FSM variable of the same name. The value is cast
    /// to its declared ParamType, and entry types not listed below are ignored.
    /// </summary>
    private void InitUserDefineData()
    {
        if (mSkillControllerContextConfigDataRef.GetUserDefineData().Count == 0)
        {
            return;
        }

        List<CustomConfigDataEntry> UserDefineDataList = mSkillControllerContextConfigDataRef.GetUserDefineData();
        for (int i = 0; i < UserDefineDataList.Count; ++i)
        {
            CustomConfigDataEntry userDefineData = UserDefineDataList[i];
            switch (userDefineData.ParamType)
            {
                // These are unboxing casts, so Paramter must hold exactly that boxed type; a boxed
                // float stored under INT would throw InvalidCastException.
                case CustomConfigDataEntry.UserParamTypes.INT: SetSkillFsmParameter(userDefineData.ParamName, (int)(userDefineData.Paramter)); break;
                case CustomConfigDataEntry.UserParamTypes.FLOAT: SetSkillFsmParameter(userDefineData.ParamName, (float)(userDefineData.Paramter)); break;
                case CustomConfigDataEntry.UserParamTypes.BOOLEAN: SetSkillFsmParameter(userDefineData.ParamName, (bool)(userDefineData.Paramter)); break;
                // STRING uses as, so a non-string Paramter becomes null instead of throwing.
                case CustomConfigDataEntry.UserParamTypes.STRING: SetSkillFsmParameter(userDefineData.ParamName, (userDefineData.Paramter as string)); break;
                case CustomConfigDataEntry.UserParamTypes.VECTOR2: SetSkillFsmParameter(userDefineData.ParamName, (Vector2)(userDefineData.Paramter)); break;
                case CustomConfigDataEntry.UserParamTypes.VECTOR3: SetSkillFsmParameter(userDefineData.ParamName, (Vector3)(userDefineData.Paramter)); break;
            }
        }
    }





    /// <summary>
    /// Reports a friendly hit to the FSM. The friend must exist in any group, be an available
    /// target and pass GameWorld's target check. Its ID is then written as a string before
    /// SkillEvent_SkillToFriend_Hited is sent.
    /// </summary>
    private void SkillAttackFriendTargetEvent(ulong _friendCharacterID)
    {
        iCharacterControllerBaseInterface FriendCharacterController = cCharacterManager.GetCharacterInAllGroup(_friendCharacterID);
        if (FriendCharacterController == null)
        {
            return;
        }

        if (FriendCharacterController.AvailableTarget == false || GameWorld.VerifyTargetConditionAvailable(mAttackerRef, FriendCharacterController) == false)
        {
            return;
        }

        if (GameWorld.VerifyTargetConditionAvailable(mAttackerRef, FriendCharacterController) == false)
        {
            return;
        }

        string CharacterIDStr = cCharacterManager.GetCharacterStringIDFromUlongID(_friendCharacterID);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_CharacterID_string, CharacterIDStr);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillToFriend_Hited);
    }
    // 被击中岛
    public void AttackTargetEvent(Collider other, int GlobalAttackObjectUniqueID,
        DynamicAttackObjectController DynamicAttackObjectAgent = null, AttackAgent AttackObjectAgent = null)
    {
        // Handles a collider hit. The collider must carry a HitedAgent whose owner is an available
        // target that passes the target check, or nothing is sent.
        if (false == mSkillIsRunning)
        {
            return;
        }

        HitedAgent pHitedAgent = other.GetComponent<HitedAgent>();
        if (pHitedAgent == null)
        {
            return;
        }

        if (pHitedAgent.Owner.AvailableTarget == false)
        {
            return;
        }

        if (GameWorld.VerifyTargetConditionAvailable(mAttackerRef, pHitedAgent.Owner) == false)
        {
            return;
        }


        ulong TargetCharacterID = pHitedAgent.Owner.ID;

        // When a dynamic attack object has a special entity, it confirms only one hit, and only on
        // that entity. Any later hit, or a hit on another character, returns before the FSM is
        // told.
        if (null != DynamicAttackObjectAgent)
        {
            if (DynamicAttackObjectAgent.EnableHitSpecialEntityID)
            {
                // 不管该攻击对象是否击中对应对象，只要该对象击中其他对象，成员mSpecialEntityIsHited就为True
                if (true == DynamicAttackObjectAgent.SpecialEntityIsHited)
                {
                    return;
                }

                if (DynamicAttackObjectAgent.SpecialEntityID != TargetCharacterID)
                {
                    return;
                }

                // The flag is set before ComfirmHited, so a repeated collision returns at the
                // check above.
                DynamicAttackObjectAgent.SpecialEntityIsHited = true;

                DynamicAttackObjectAgent.ComfirmHited();

                ObjectAutoTraceForwardToTarget ObjComppn = DynamicAttackObjectAgent.GetComponent<ObjectAutoTraceForwardToTarget>();
                // Tracing toward the target stops once the special entity is hit.
                if (ObjComppn != null)
                    ObjComppn.IsTrace = false;
            }
            else
            {
                // Without a special entity, every hit that passed the checks above is confirmed.
                DynamicAttackObjectAgent.ComfirmHited();
            }

            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_AttackGameObject_GameObject, DynamicAttackObjectAgent.gameObject);
        }

        // 指定目标被击中
        if (null != AttackObjectAgent)
        {
            // For a plain AttackAgent with EnableHitSpecialID set, only the matching character ID
            // goes on to the hit event.
            if (true == AttackObjectAgent.EnableHitSpecialID)
            {
                if (AttackObjectAgent.SpecialID != TargetCharacterID)
                {
                    return;
                }
            }
        }

        // The hit character's ID, its collider and the attack object ID are all written before
        // SkillEvent_TargetHited is sent.
        string CharacterIDStr = cCharacterManager.GetCharacterStringIDFromUlongID(TargetCharacterID);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_CharacterID_string, CharacterIDStr);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_Collider_Object, other);
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_AttackObjectUniqueID_int, GlobalAttackObjectUniqueID);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_TargetHited);
    }

    // DynamicObject动画完成事件
    public void DynamicObjectEvent(DynamicObjectEvent _event, GameObject _dynamicObject)
    {
        // Passes a dynamic object event to the FSM. The host object variable is written for every
        // event, but only the Bezier path end sends an FSM event.
        if (false == mSkillIsRunning)
        {
            return;
        }

        if (_dynamicObject == null)
        {
            return;
        }

        SetSkillFsmParameter(FSM_DynamicObjectEvent_Variable_Name.DynamicObjectEvent_FsmVarName_HostDynamicObject_Root_GameObject, _dynamicObject);

        switch (_event)
        {
            // global:: is needed because, inside this class, the name DynamicObjectEvent refers to
            // this method rather than the enum.
            case global::DynamicObjectEvent.BeizerPathReachEnd:
                SendSkillFsmEvent(FSM_DynamicObjectEvent_Event_Name.DynamicObjectEvent_BeizerPathIsEnd);
                break;
            default:
                break;
        }
    }

    public void ConfirmSkillExportToTarget(bool _isEnemy, string _characterIDStr,
        bool _enableSkillExportType1, bool _enableSkillExportType2, bool _enableSkillExportType3, float DamageAddFactor, UnityEngine.Vector3 _lookAtPosition,
        bool _specialPositionFlag,
        UnityEngine.Collider other, int _GlobalAttackObjectUniqueID,
        GameObject _DynamicAttackObjectRef = null)
    {

        // Returns at once while cGameChiefDispatcher.IsSellte is true, before the running check.
        if (cGameChiefDispatcher.IsSellte == true)
        {
            return;
        }


        if (false == mSkillIsRunning)
        {
            return;
        }

        // With no export type enabled there is nothing to apply, so the call ends here.
        if (!_enableSkillExportType1 && !_enableSkillExportType2 && !_enableSkillExportType3)
        {
            return ;
        }
        // _SkillExportTypes is a shared member list rebuilt on each call from the three flags as
        // indexes 0 to 2. For example, flags false, true, true give [1, 2], which CalculateDamage
        // then receives.
        _SkillExportTypes.Clear();
        if (_enableSkillExportType1)
        {
           _SkillExportTypes.Add(0);
        }
        if (_enableSkillExportType2)
        {
            _SkillExportTypes.Add(1);
        }
        if (_enableSkillExportType3)
        {
            _SkillExportTypes.Add(2);
        }

        // The enemy path also gets the collider and the attack object, which are used for
        // hit-effect placement. The friend path takes neither.
        if (_isEnemy)
        {
            ConfirmSkillExportToEnemyTarget(_characterIDStr, _enableSkillExportType1, _enableSkillExportType2, _enableSkillExportType3,
                        DamageAddFactor,
                        other, _GlobalAttackObjectUniqueID, _DynamicAttackObjectRef, _lookAtPosition,
                        _specialPositionFlag);
        }
        else
        {
            ConfirmSkillExportToFriendTarget(_characterIDStr, _enableSkillExportType1, _enableSkillExportType2, _enableSkillExportType3, DamageAddFactor, _lookAtPosition, _specialPositionFlag);
        }
    }

    /// <summary>
    /// 确认技能效果输出到目标
    /// </summary>
    /// <param name="_characterIDStr"></param>
    /// <param name="_lookAtPosition"></param>
    /// <param name="_specialPositionFlag"></param>
    private void ConfirmSkillExportToEnemyTarget(string _characterIDStr,
        bool _enableSkillExportType1, bool _enableSkillExportType2, bool _enableSkillExportType3, float DamageAddFactor,
        UnityEngine.Collider _other, int _GlobalAttackObjectUniqueID,
        GameObject _DynamicAttackObjectRef, UnityEngine.Vector3 _lookAtPosition,
        bool _specialPositionFlag)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        // The target string ID is turned back into a ulong so the character can be found in all
        // groups. An unknown ID returns here.
        iCharacterControllerBaseInterface EnemyCharacter = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(_characterIDStr));
        if (EnemyCharacter == null)
        {
            return;
        }

        // 下面的代码可能不会被执行，因为冲撞体碰撞碰撞过滤在第三步，录制类别在第二步
        if (EnemyCharacter.ID == mAttackerID)
        {
            return;
        }

        if (EnemyCharacter.AvailableTarget == false || GameWorld.VerifyTargetConditionAvailable(mAttackerRef, EnemyCharacter) == false)
        {
            return;
        }

        // The first hit on a character records it in HitedTargetDict. A repeat hit returns only
        // when mIsEnableHitTargetFilter or Config.HitOnce is set; otherwise it is calculated
        // again.
        if (HitedTargetDict.ContainsKey(EnemyCharacter.ID))
        {
            if (mIsEnableHitTargetFilter || Config.HitOnce) return;
        }
        else
        {
            HitedTargetDict.Add(EnemyCharacter.ID, EnemyCharacter);
        }

        HitRet SkillCalcReturnTyp = HitRet.HIT_RET_NULL;

        int Damage = 0;
        int HitRatio = 0;
        int HitLevel = 0;
        int HitAction = -1;

        // CalculateDamage fills Damage, HitRatio, HitLevel and HitAction by ref. HitAction stays
        // -1 unless a reaction is chosen.
        SkillCalcReturnTyp = Attacker.CalculateDamage(Attacker, EnemyCharacter, this, _SkillExportTypes, DamageAddFactor, ref Damage, ref HitRatio, ref HitLevel, ref HitAction);

        // A miss returns after the target was already recorded in HitedTargetDict, so with the
        // filter on it cannot be hit again in this run.
        if (SkillCalcReturnTyp == HitRet.HIT_RET_MISS) return;

        // On the run's first non-miss hit, the skill cooldown effect is applied when CDReduce is
        // 2. IsFirstValidHit then stays true, so later hits skip this block.
        if (!IsFirstValidHit)
        {
            if (Config.BindSkillSpellData.CDReduce == 2)
            {
                mAttackerRef.ExecSkillCDEffect(SkillTemplate, Config.BindSkillSpellData.CDReduceTarget, Config.BindSkillSpellData.CDReduceTime, Config.BindSkillSpellData.CDReducePercent);
            }
            IsFirstValidHit = true;
        }

        // The AI notice and the hit color run before the collider checks. An early return below
        // still leaves them applied, but no FSM event is sent.
        EnemyCharacter.AIEventHostHited(this.mAttackerID);
        EnemyCharacter.HitedReceiverAgent.PlayHitColorEffect();

        // 设置目标碰撞体施加的特效
        if (_other != null)
        {
            // The hit effect goes to the agent's effect-position transform when it has one, or to
            // the collider's own position otherwise.
            Vector3 HitedEffectPosition;

            HitedAgent InHitedAgent = _other.GetComponent<HitedAgent>();
            if (InHitedAgent == null)
            {
                // 被击中对象上一定有HitedAgent，因为判断是否击中目标条件 其一就是检测碰撞体上是否有HitedAgent
                return;
            }

            // 确保击中是同一个目标
            if (InHitedAgent.Owner.ID != EnemyCharacter.ID)
            {
                return;
            }

            // 具体执行轮命中效果
            if (InHitedAgent.mHitedEffectPositionTransformAgentRef == null)
            {
                HitedEffectPosition = _other.transform.position;
            }
            else
            {
                HitedEffectPosition = InHitedAgent.mHitedEffectPositionTransformAgentRef.position;
            }

            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitedEffectPosition_vec3, HitedEffectPosition);

            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_DamagedObject_HitedAgent_Object, InHitedAgent);

            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_Radius_float, InHitedAgent.Owner.CharacterRadius);

            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitedPosition_vec3, _other.transform.position);

            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_DamagedObject_GameObject, _other.gameObject);
        }

        // Target position, effect scale, result type and target ID are written whether or not a
        // collider was given.
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_Position_vec3, EnemyCharacter.RootPosition);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitEffectScale_float, EnemyCharacter.HitEffectScale);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillCalcReturnType_int, (int)SkillCalcReturnTyp);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillExportTypeIndicator_int, (int)0);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillConfirmExportTarget_CharacterID_string, _characterIDStr);

        if (_DynamicAttackObjectRef != null)
        {
            SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_AttackGameObject_GameObject, _DynamicAttackObjectRef.gameObject);
        }




        // All hit variables are written before this event, so the FSM's confirm branch reads the
        // values for this target.
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_TargetHited_ConfirmSkillExport);

        // A hit reaction plays only when CalculateDamage chose one and the debug switch is off.
        if (HitAction != -1 && !SkillControllerContextManager.DebugActionDisableHitedActionEvent)
        {
            if (_specialPositionFlag == false)
            {
                // Without a special position, the target faces the attacker.
                _lookAtPosition = mAttackerRef.RootPosition;
            }
            // The look-at height is flattened to the target's own height so the target turns only
            // horizontally. For example, with the attacker at (3, 0.5, 4) and the enemy at y = 0,
            // the target looks at (3, 0, 4).
            _lookAtPosition.y = EnemyCharacter.RootPosition.y;

            // 100, 101 and 102 pick hit, idle-hit and knock-down reactions. 0, 1 and 2 push the
            // target and pass the code along. Any other code plays nothing.
            switch (HitAction)
            {
                case 100:
                    HitTargetAction(EnemyCharacter, _lookAtPosition);
                    break;
                case 101:
                    IdleHitTargetAction(EnemyCharacter, _lookAtPosition);
                    break;
                case 102:
                    HitDownTargetAction(EnemyCharacter, _lookAtPosition);
                    break;
                case 0:
                case 1:
                case 2:
                    PushTargetAction(EnemyCharacter, HitAction, _lookAtPosition);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Friendly counterpart of the enemy path: the same lookup, target check, duplicate filter,
    /// damage calculation and first-hit cooldown, but with no collider or hit-effect variables.
    /// </summary>
    private void ConfirmSkillExportToFriendTarget(string _characterIDStr,
        bool _enableSkillExportType1, bool _enableSkillExportType2, bool _enableSkillExportType3, float DamageAddFactor,
        Vector3 _lookAtPosition, bool _specialPositionFlag)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }
        iCharacterControllerBaseInterface FriendCharacter = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(_characterIDStr));
        if (FriendCharacter == null)
        {
            return;
        }
        // Records whether the friend is the caster itself. Such a self-target gets extra checks
        // after the damage calculation.
        Boolean bIsAttacker = (FriendCharacter.ID == this.mAttackerID);

        // 活着只能对这种Target作为攻击对象
        if (FriendCharacter.AvailableTarget == false || GameWorld.VerifyTargetConditionAvailable(mAttackerRef, FriendCharacter) == false)
        {
            return;
        }

        // 如果已击中，不再覆盖
        if (HitedTargetDict.ContainsKey(FriendCharacter.ID))
        {
            if (mIsEnableHitTargetFilter || Config.HitOnce) return;
        }
        else
        {
            HitedTargetDict.Add(FriendCharacter.ID, FriendCharacter);
        }

        HitRet SkillCalcReturnTyp = HitRet.HIT_RET_NULL;

        int Damage = 0;
        int HitRatio = 0;
        int HitLevel = 0;
        int HitAction = -1;

        SkillCalcReturnTyp = Attacker.CalculateDamage(Attacker, FriendCharacter, this, _SkillExportTypes, DamageAddFactor, ref Damage, ref HitRatio, ref HitLevel, ref HitAction);

        if (SkillCalcReturnTyp == HitRet.HIT_RET_MISS) return;

        // For a self-target, the running state and mAttackerRef are checked again after
        // CalculateDamage, and the method ends if either no longer holds.
        if (bIsAttacker)
        {
            if (false == mSkillIsRunning)
            {
                return;
            }


            if (mAttackerRef == null)
            {
                return;
            }
        }

        if (!IsFirstValidHit)
        {
            if (Config.BindSkillSpellData.CDReduce == 2)
            {
                mAttackerRef.ExecSkillCDEffect(SkillTemplate, Config.BindSkillSpellData.CDReduceTarget, Config.BindSkillSpellData.CDReduceTime, Config.BindSkillSpellData.CDReducePercent);
            }
            IsFirstValidHit = true;
        }

        // 设置碰撞被击目标命中信息
        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_Position_vec3, FriendCharacter.RootPosition);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_HitedTarget_HitEffectScale_float, FriendCharacter.HitEffectScale);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillCalcReturnType_int, (int)SkillCalcReturnTyp);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_HitedTarget_SkillExportTypeIndicator_int, (int)0);

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_SkillConfirmExportTarget_CharacterID_string, _characterIDStr);

        // A friendly confirm sends its own event, separate from the enemy one.
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillToFriend_Hited_ConfirmSkillExport);

        // Uses the same reaction codes and look-at flattening as the enemy path.
        if (HitAction != -1 && !SkillControllerContextManager.DebugActionDisableHitedActionEvent)
        {
            if (_specialPositionFlag == false)
            {
                _lookAtPosition = mAttackerRef.RootPosition;
            }
            _lookAtPosition.y = FriendCharacter.RootPosition.y;

            switch (HitAction)
            {
                case 100:
                    HitTargetAction(FriendCharacter, _lookAtPosition);
                    break;
                case 102:
                    HitDownTargetAction(FriendCharacter, _lookAtPosition);
                    break;
                case 101:
                    IdleHitTargetAction(FriendCharacter, _lookAtPosition);
                    break;
                case 0:
                case 1:
                case 2:
                    PushTargetAction(FriendCharacter, HitAction, _lookAtPosition);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 动作自定义事件响应
    /// </summary>
    /// <param name="stringPar">动作名称</param>
    public void ActionAnimationStart(string stringPar)
    {
        // Animation event handlers. The string overloads write the string variable and the int
        // overloads write the int variable, but both send the same FSM event. The FSM must read
        // the variable that matches the overload, because the other one keeps its old value.
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);

        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Start);
    }

    public void ActionAnimationStop(string stringPar)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);

        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Stop);
    }

    /// <summary>
    /// Marks the start of the animation's damage window for the FSM. The handler does nothing while
    /// no skill is running.
    /// </summary>
    public void ActionDamageStart(string stringPar)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Start);
    }

    /// <summary>
    /// Marks the end of the damage window, passing the same string variable as the start event.
    /// </summary>
    public void ActionDamageStop(string stringPar)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillDamage_Stop);
    }

    /// <summary>
    /// Forwards the animation's shoot event with its string parameter.
    /// </summary>
    public void SkillShoot(string stringPar)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_StringParamter_string, stringPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Shoot);
    }

    /// <summary>
    /// Int overload of the action start event. It writes only the int variable.
    /// </summary>
    public void ActionAnimationStart(int intPar)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Start);
    }

    /// <summary>
    /// Int overload of the action stop event. It writes only the int variable.
    /// </summary>
    public void ActionAnimationStop(int intPar)
    {
        if (false == mSkillIsRunning)
        {
            return;
        }

        SetSkillFsmParameter(FSM_Skill_Variable_Name.Skill_FsmVarName_AnimationEvent_IntParamter_int, intPar);
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_SkillAction_Stop);
    }
}
