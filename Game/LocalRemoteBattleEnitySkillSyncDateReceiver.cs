/*
 * Receives remote skill commands for a character controlled elsewhere and replays them locally.
 * Each accepted command is tried at once through TryExecSyncSkill. If it runs or is dropped on
 * purpose, it goes back to the pool; only a command that cannot run yet is queued.
 * ProcessSyncEventTicker retries just the front of that queue on each call, so a blocked entry
 * holds back everything behind it. Leaving the stage clears the queue only for hero-camp
 * characters.
 */
using UnityEngine;

/// <summary>
/// 技能操作数据同步数据
/// </summary>
public class LocalRemoteBattleEnitySkillSyncDate : LocalRemoteBattleEntitySyncDataBase
{
    public int SyncSkillDataKey = 0;
    public Vector3 SkillerPosition = Vector3.zero;
    public int SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
    public int SkillUniqueID = int.MinValue;
    public ulong SkillTargetID = 0;
    public Vector3 SkillTargetPosition;
    public Vector3 SkillTargetGroundPosition;
    public bool IsControlMode = true;
    /// <summary>
    /// The length is fixed at 15. Reset zeroes every slot but InitObject does not, and
    /// TryExecSyncSkill copies the whole array into a pooled one.
    /// </summary>
    public int[] SkillAuxParameters = new int[15];

    public override void InitObject()
    {
        SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        SkillUniqueID = int.MinValue;
        SkillTargetID = 0;
        IsControlMode = true;

        base.InitObject();
    }

    /// <summary>
    /// Positions are left as they were; only the key, identifiers, control flag and auxiliary
    /// values are cleared.
    /// </summary>
    public override void Reset()
    {
        SyncSkillDataKey = 0;
        SkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        SkillUniqueID = int.MinValue;
        SkillTargetID = 0;
        IsControlMode = true;
        for (int i = 0; i < SkillAuxParameters.Length; i++)
        {
            SkillAuxParameters[i] = 0;
        }

        base.Reset();

        return;
    }
}
/// <summary>
/// 技能操作数据同步数据接收器
/// </summary>
public class LocalRemoteBattleEnitySkillSyncDateReceiver : LocalRemoteBattleEntitySyncDataReceiverBase<LocalRemoteBattleEnitySkillSyncDate>
{
    public LocalRemoteBattleEnitySkillSyncDateReceiver()
        : base()
    {
    }

    private ViSealedPoolDoubleLink3<LocalRemoteBattleEnitySkillSyncDate> RemoteSkills = new ViSealedPoolDoubleLink3<LocalRemoteBattleEnitySkillSyncDate>();

    public override void ReceiveSyncData(LocalRemoteBattleEnitySkillSyncDate _syncData)
    {
        if (!ValidReceiveSyncData(_syncData))
        {
            return;
        }

        if (LocalRemoteEntity.IsLocalMaster)
        {
            PopAll();

            return;
        }

        // When the entity's BUFF flag is set, the incoming command is pooled instead of being run
        // or queued.
        if (LocalRemoteEntity.BUFF)
        {
            DiscardSyncData(_syncData);

            return;
        }

        // A new command is tried before any already queued ones, so it can run ahead of an older
        // entry that is still waiting.
        if (TryExecSyncSkill(_syncData))
        {
            DiscardSyncData(_syncData);

            return;
        }
        else
        {
            RemoteSkills.PushBack(_syncData);
        }
    }

    /// <summary>
    /// Returns false only for an active skill when the remote side may not issue active commands
    /// and the skill needs its caster controlled; every other outcome counts as handled. Example:
    /// an AoYi skill with RemoteSlaveCanExecAoYiSkillCommand false falls through to the
    /// active-skill test. If it is not active, it reaches the final else and is dropped with true.
    /// </summary>
    private bool TryExecSyncSkill(LocalRemoteBattleEnitySkillSyncDate _syncData)
    {
        // The sender's unique ID is passed on only in online GVsBoss mode for enemy-camp entities;
        // otherwise int.MinValue goes to DistributeSkillUniqueID.
        int GVsBossSkillUnqiueID = int.MinValue;
        if (GameWorld.Instance.IsOnlineGVsBossMode() && LocalRemoteEntity.LocalEnemyCamp)
        {
            GVsBossSkillUnqiueID = _syncData.SkillUniqueID;
        }

        if (SkillControllerContextManager.IsPassiveSkill(_syncData.SkillTemplate))
        {
            int[] skillAux = null;
            // Aux values are copied into a pooled array requested at the same length; null is
            // passed when the source is null or empty.
            if (_syncData.SkillAuxParameters != null && _syncData.SkillAuxParameters.Length > 0)
            {
                skillAux = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection(_syncData.SkillAuxParameters.Length);
                for (int i = 0; i < skillAux.Length; i++)
                {
                    skillAux[i] = _syncData.SkillAuxParameters[i];
                }
            }
            // The target position fills both position arguments, and the last argument is the
            // inverse of IsControlMode.
            LocalRemoteEntity.FireSyncPassiveSkill_Command(
                        _syncData.SkillTemplate,
                        SkillControllerContextManager.DistributeSkillUniqueID(GVsBossSkillUnqiueID),
                        _syncData.SkillTargetID,
                        _syncData.SkillTargetPosition,
                        _syncData.SkillTargetPosition,
                        skillAux,
                        _syncData.SyncSkillDataKey,
                        !_syncData.IsControlMode);

            return true;
        }
        else if (SkillControllerContextManager.IsBeastSkill(_syncData.SkillTemplate))
        {
            // Beast skills are consumed without firing any command.
            return true;
        }
        else if (SkillControllerContextManager.IsAoYiSkill(_syncData.SkillTemplate) && LocalRemoteEntity.RemoteSlaveCanExecAoYiSkillCommand)
        {
            int[] skillAux = null;
            if (_syncData.SkillAuxParameters != null && _syncData.SkillAuxParameters.Length > 0)
            {
                skillAux = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection(_syncData.SkillAuxParameters.Length);
                for (int i = 0; i < skillAux.Length; i++)
                {
                    skillAux[i] = _syncData.SkillAuxParameters[i];
                }
            }
            LocalRemoteEntity.FiredSyncSpecialSkill_Command(
                _syncData.SkillTemplate,
                SkillControllerContextManager.DistributeSkillUniqueID(GVsBossSkillUnqiueID),
                _syncData.SkillTargetID,
                _syncData.SkillTargetPosition,
                skillAux,
                _syncData.SyncSkillDataKey,
                true);

            return true;
        }
        else if (SkillControllerContextManager.IsInitiactiveSkill(_syncData.SkillTemplate))
        {
            // Runs if either the remote side may issue active commands or the skill does not need
            // its caster controlled. If neither holds, the method returns false and the command
            // waits in the queue.
            if (LocalRemoteEntity.RemoteSlaveCanExecInitiactiveSkillCommand || !SkillControllerContextManager.QuerySkillNeedControlSkillerFlag(_syncData.SkillTemplate))
            {
                int[] skillAux = null;
                if (_syncData.SkillAuxParameters != null && _syncData.SkillAuxParameters.Length > 0)
                {
                    skillAux = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection(_syncData.SkillAuxParameters.Length);
                    for (int i = 0; i < skillAux.Length; i++)
                    {
                        skillAux[i] = _syncData.SkillAuxParameters[i];
                    }
                }
                LocalRemoteEntity.Attack_AICommand(
                    _syncData.SkillTemplate,
                    SkillControllerContextManager.DistributeSkillUniqueID(GVsBossSkillUnqiueID),
                    _syncData.SkillTargetID,
                    _syncData.SkillTargetPosition,
                    skillAux,
                    _syncData.SyncSkillDataKey);

                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Handles at most one queued command per call; the entry is popped and pooled only after it
    /// ran.
    /// </summary>
    public override void ProcessSyncEventTicker()
    {
        if (!HasSyncData)
        {
            return;
        }

        var firstSyncData = QueryFrontSyncData;
        if (TryExecSyncSkill(firstSyncData))
        {
            PopFront();
        }
    }

    public override bool OnStage
    {
        set
        {
            //离场的时候应该直接清空技能同步操作数据
            if (!value && LocalRemoteEntity.LocalHeroCamp && HasSyncData)
            {
                PopAll();
            }
        }
    }

    public override bool HasSyncData
    {
        get
        {
            return RemoteSkills.IsNotEmpty();
        }
    }

    public override LocalRemoteBattleEnitySkillSyncDate QueryFrontSyncData
    {
        get
        {
            if (RemoteSkills.IsEmpty())
            {
                return null;
            }

            return RemoteSkills.GetFront();
        }
    }

    public override void PopFront()
    {
        if (RemoteSkills.IsNotEmpty())
        {
            var frontData = RemoteSkills.GetFront();
            if (null != frontData) DiscardSyncData(frontData);
            RemoteSkills.PopFront();
        }
    }

    public override void PopAll()
    {
        if (RemoteSkills.IsNotEmpty())
        {
            // Every queued command goes back to the pool before the list nodes are cleared.
            var tempNode = RemoteSkills.GetHead();
            while (!RemoteSkills.IsEnd(tempNode))
            {
                var eachData = RemoteSkills[tempNode];
                DiscardSyncData(eachData);
                ViSealedPoolDoubleLink3<LocalRemoteBattleEnitySkillSyncDate>.Next(ref tempNode);
            }

            RemoteSkills.Clear();
        }
    }

    public override void BindLocalRemoteEntity(iCharacterControllerBaseInterface _localEntity)
    {
        base.BindLocalRemoteEntity(_localEntity);

        PopAll();
    }

    public override void UnbindLocalRemoteEntity()
    {
        PopAll();

        base.UnbindLocalRemoteEntity();
    }

    public override void Reset()
    {
        PopAll();

        base.Reset();
    }

    public override void Destory()
    {
        PopAll();

        base.Destory();
    }
}
