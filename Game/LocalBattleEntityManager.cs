using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using UnityEngine.Profiling;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class SkillExportDataSerializeModule
{
    public enum ExportType
    {
        SKILL = 1,
        BUFF = 2,
        SKILL_EXPORT_BUFF = 3,
        BUFF_INFECT = 4,
        BUFF_DISPEL = 5,
    }

    public enum ExportFlag
    {
        DAMAGED = 1,
        CURE = 2,
        CIRTICAL = 4,
        DEAD = 8,
        REVIVE = 16,
        SUMMONEXPORT = 32,
        TARGETIsSUMMON = 64,
        IsReturnHurt = 128,
        MissEvent = 256,
        ImmuneEvent = 512,
        SkillDirectExportEvent = 1024,
        AbsorbBlood = 1024*2,
    }

    static List<SerializeExportData> SerializeDatas = new List<SerializeExportData>();
    static Dictionary<ulong, Dictionary<ulong, int>> TotalImportDamagePairsValueDict = new Dictionary<ulong, Dictionary<ulong, int>>(new ULongCompare());
    static float LastSerializedTime = float.MinValue;
    static float SerializedTimeOut = 0.2f;//秒
    static int SerializedDataMaxLimit = 20;//次数
    static List<BattleHitProperty> SendDatas = new List<BattleHitProperty>();
    public static void ResetTimeTicker()
    {
        LastSerializedTime = float.MinValue;
    }

    public static void ResetAllSyncDatasToReady()
    {
        if (SerializeDatas.Count == 0)
        {
            return;
        }
        for (int i = 0; i < SerializeDatas.Count; i++)
        {
            SerializeDatas[i].IsSynced = false;
        }
        LastSerializedTime = float.MinValue;
    }

    public static int GetRestSyncDataStartIndicator()
    {
        if (SerializeDatas.Count == 0)
        {
            return -1;
        }
        for (int i = 0; i < SerializeDatas.Count; i++)
        {
            if (SerializeDatas[i].IsSynced)
            {
                continue;
            }
            return i;
        }
        return -1;
    }

    static BattleHitProperty GetBattleHitPropertyData()
    {
        return CSharpBasicObjectPool<BattleHitProperty>.GetObject();
    }

    static void DiscardBattleHitPropertyData(BattleHitProperty _data)
    {
        CSharpBasicObjectPool<BattleHitProperty>.Discard(_data);
    }

    public static void Dispatch()
    {
        if (GameWorld.DisableSyncDamageCalcResult)
        {
            return;
        }
        if (SerializeDatas.Count == 0)
        {
            return;
        }
        int _serializeDataStartIndicator = GetRestSyncDataStartIndicator();
        if (_serializeDataStartIndicator == -1)
        {
            return;
        }
        float _nowTicker = Time.realtimeSinceStartup;
        int _permitAmountCount = SerializeDatas.Count - _serializeDataStartIndicator;

        if (SendDatas.Count > 0)
        {
            for (int i = 0; i < SendDatas.Count; i++)
            {
                DiscardBattleHitPropertyData(SendDatas[i]);
            }
            SendDatas.Clear();
        }

        if (_permitAmountCount >= OnlineModeControlParameter.SkillExportDataSyncAmountRate)
        {
            for (int i = _serializeDataStartIndicator; i < SerializeDatas.Count; i++)
            {
                SerializeDatas[i].IsSynced = true;

                BattleHitProperty SerializeData = GetBattleHitPropertyData();
                BuildBattleHitProperty(ref SerializeData, SerializeDatas[i]);

                SendDatas.Add(SerializeData);
            }
        }
        else if (_nowTicker - LastSerializedTime >= OnlineModeControlParameter.SkillExportDataSyncTimeRate)
        {
            for (int i = _serializeDataStartIndicator; i < SerializeDatas.Count; i++)
            {
                SerializeDatas[i].IsSynced = true;

                BattleHitProperty SerializeData = GetBattleHitPropertyData();
                BuildBattleHitProperty(ref SerializeData, SerializeDatas[i]);

                SendDatas.Add(SerializeData);
            }
        }

        if (SendDatas.Count > 0)
        {
            LastSerializedTime = _nowTicker;
            //SerializeSrver
            if (GameApplication.Instance.IsRoomConnect())
            {
                PlayerClientRoomInvoker.BattleHitList(Player.LocalPlayer, SendDatas);
            }
            else
            {
                Player.LocalPlayer.OnRoomError(10, 0);
            }
        }
    }

    static void BuildBattleHitProperty(ref BattleHitProperty SerializeData, SerializeExportData _data)
    {
        if (_data == null)
        {
            return;
        }
        SerializeData.ID = _data.ID;
        SerializeData.Type = _data.Type;
        SerializeData.SrcID = _data.SrcID;
        SerializeData.TarID = _data.TarID;
        SerializeData.SkillID = _data.SkillID;
        SerializeData.SkillLevel = (short)_data.SpellLevel;
        SerializeData.Flag = _data.Flag;
        SerializeData.Value = _data.Value;
        SerializeData.AbsorbVal = _data.Absorb;
        SerializeData.EffectFlag = _data.EffectFlag;
    }

    public static void DirectDead(ulong kTargetID, LocalEntityControlMode kTargetType, Faction kTargetFaction, bool kTargetIsSummon, ulong kTagetSummonMasterID, LocalEntityControlMode kTargetSummonMasterType)
    {
        AddSkillExportSerializeData(0, LocalEntityControlMode.LECM_LOCALMASTER, kTargetFaction, false, 0, LocalEntityControlMode.LECM_LOCALMASTER,
        kTargetID, kTargetType, kTargetFaction, kTargetIsSummon, kTagetSummonMasterID, kTargetSummonMasterType,
        ExportType.SKILL, 0, 0,
        0, 0, 0, false, false, false, false, true, false, false, false, false, false);
    }

    public static void ReviveEvent(ulong kTargetID, LocalEntityControlMode kTargetType, Faction kTargetFaction, bool kTargetIsSummon, ulong kTagetSummonMasterID, LocalEntityControlMode kTargetSummonMasterType)
    {
        AddSkillExportSerializeData(0, LocalEntityControlMode.LECM_LOCALMASTER, kTargetFaction, false, 0, LocalEntityControlMode.LECM_LOCALMASTER,
                                    kTargetID, kTargetType, kTargetFaction, kTargetIsSummon, kTagetSummonMasterID, kTargetSummonMasterType,
                                    ExportType.SKILL, 0, 0,
                                    0, 0, 0, false, false, false, false, false, true, false, false, false, false);
    }

    public static bool CanExecSyncSkillExportData(LocalEntityControlMode kCasterType, Faction kCasterFaction, LocalEntityControlMode kTargetType, Faction kTargetFaction)
    {
        if (GameWorld.DisableSyncDamageCalcResult)
        {
            return false;
        }

        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            if (kCasterType == LocalEntityControlMode.LECM_REMOTESLAVE 
                && kTargetType == LocalEntityControlMode.LECM_REMOTESLAVE 
                && kCasterFaction == Faction.LocalEnemy 
                && kTargetFaction == Faction.LocalEnemy)
            {
                return true;
            }
            if (kCasterFaction == kTargetFaction)
            {
                if (kCasterType == LocalEntityControlMode.LECM_LOCALMASTER)
                {
                    return true;
                }
            }
            else
            {
                if (kCasterFaction == Faction.LocalHero && kCasterType == LocalEntityControlMode.LECM_LOCALMASTER)
                {
                    return true;
                }
                if (kTargetFaction == Faction.LocalHero && kTargetType == LocalEntityControlMode.LECM_LOCALMASTER)
                {
                    return true;
                }
            }
            return false;
        }
        return true;
    }

    public static void AddSkillExportSerializeData(ulong kCasterID, LocalEntityControlMode kCasterType, Faction kCasterFaction, bool kCasterIsSummon, ulong kCasterSummonMasterID, LocalEntityControlMode kCasterSummonMasterType,
                                                    ulong kTargetID, LocalEntityControlMode kTargetType, Faction kTargetFaction, bool kTargetIsSummon, ulong kTargetSummonMasterID, LocalEntityControlMode kTargetSummonMasterType,
                                                    SkillExportDataSerializeModule.ExportType kExportType, uint kInfoID, int kSpellLevel,
                                                    sbyte kEffectIdx, int kValue, int kAbsorb, bool  isDamaged,bool isCure,bool isCirtical,bool isReturnHurt ,bool isDead,bool isRevive,bool isMissEvent,bool isImmuneEvent,bool isSkillDirectExportEvent, bool isAbsorbBlood)
    {
        if (GameWorld.EnableConfirmationLocalDamageResult)
        {
            LevelSettleDataMoudle.BattleExport(kCasterIsSummon ? kCasterSummonMasterID : kCasterID, kTargetID, kExportType, kValue, isDamaged, isCure, isCirtical);
        }

        //血量兼容
        SkillHPOpreation.SetHP(kTargetID, !isDamaged, kValue);

        if (!CanExecSyncSkillExportData(kCasterType, kCasterFaction, kTargetType, kTargetFaction))
        {
            return;
        }

        SerializeExportData _Instance = SerializeExportData.GetInstance();
        _Instance.ID = DataSerializeNumberHelper.SerializeNumber;
        _Instance.Type = (byte)kExportType;
        _Instance.SrcID = kCasterID;
        _Instance.TarID = kTargetID;
        _Instance.Value = Mathf.Abs(kValue) ^ LocalPlayerControler.Instance.BattleSpaceInfo.TransKey;

        _Instance.Absorb = Mathf.Abs(kAbsorb);

        _Instance.Flag = BuildFlag(isDamaged, isCure, isCirtical, isDead, isRevive, kCasterIsSummon, kTargetIsSummon, isReturnHurt, isMissEvent, isImmuneEvent, isSkillDirectExportEvent, isAbsorbBlood);
        _Instance.SkillID = kInfoID;
        _Instance.SpellLevel = kSpellLevel;
        _Instance.EffectFlag = kEffectIdx;
        _Instance.IsSynced = false;

        int _TotalPairValue = GetTotalPairValue(kCasterID, kTargetID, isDamaged ? _Instance.Value : -_Instance.Value);
        _Instance.TotalPairValue = _TotalPairValue;   
        SerializeDatas.Add(_Instance);
    }

    public static void SerializeACK(uint ID)
    {
        if (GameWorld.DisableSyncDamageCalcResult)
        {
            return;
        }

        if (SerializeDatas.Count == 0)
        {
            return;
        }
        int _endIndex = -1;
        for (int i = 0; i < SerializeDatas.Count; i++)
        {
            if (SerializeDatas[i].ID <= ID)
            {
                _endIndex = i;
            }
            else
            {
                break;
            }
        }

        if (_endIndex < 0)
        {
            return;
        }

        for (int i = 0; i <= _endIndex; i++)
        {
            SerializeExportData.Discard(SerializeDatas[i]);
            SerializeDatas[i] = null;
        }

        if (_endIndex == SerializeDatas.Count - 1)
        {
            SerializeDatas.Clear();
        }
        else
        {
            SerializeDatas.RemoveRange(0, _endIndex + 1);
        }
    }

    public static UInt16 BuildFlag(bool isDamaged, bool isCure, bool isCirtical, bool isDead, bool isRevive, bool isSummonExport, bool isSummonTarget, 
                                   bool isIsReturnHurt, bool isMissEvent, bool isImmuneEvent, bool isSkillDirectExportEvent, bool isAbsorbBlood)
    {
        UInt16 _FlagResults = 0;
        if (isDamaged)
        {
            _FlagResults = MaskDamaged(_FlagResults);
        }
        if (isCure)
        {
            _FlagResults = MaskCure(_FlagResults);
        }
        if (isCirtical)
        {
            _FlagResults = MaskCirtical(_FlagResults);
        }
        if (isDead)
        {
            _FlagResults = MaskDead(_FlagResults);
        }
        if (isRevive)
        {
            _FlagResults = MaskRevive(_FlagResults);
        }
        if (isSummonExport)
        {
            _FlagResults = MaskSummonExport(_FlagResults);
        }
        if (isSummonTarget)
        {
            _FlagResults = MaskTargetSummon(_FlagResults);
        }

        if (isIsReturnHurt)
        {
            _FlagResults = MaskReturnHurt(_FlagResults);
        }

        if (isMissEvent)
        {
            _FlagResults = MaskMissEvent(_FlagResults);
        }

        if (isImmuneEvent)
        {
            _FlagResults = MaskImmuneEvent(_FlagResults);
        }

        if (isSkillDirectExportEvent)
        {
            _FlagResults = MaskSkillDirectExportEvent(_FlagResults);
        }

        if (isAbsorbBlood)
        {
            _FlagResults = MaskAbsorbBloodEvent(_FlagResults);
        }

        return _FlagResults;
    }

    public static bool HasMask(UInt16 _value, SkillExportDataSerializeModule.ExportFlag _flag)
    {
        return (_value & (UInt16)_flag) == (UInt16)_flag;
    }

    public static UInt16 MaskDamaged(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.DAMAGED);
    }
    public static UInt16 MaskCure(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.CURE);
    }
    public static UInt16 MaskCirtical(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.CIRTICAL);
    }

    public static UInt16 MaskDead(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.DEAD);
    }
    public static UInt16 MaskRevive(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.REVIVE);
    }
    public static UInt16 MaskReturnHurt(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.IsReturnHurt);
    }

    public static UInt16 MaskSummonExport(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.SUMMONEXPORT);
    }
    public static UInt16 MaskTargetSummon(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.TARGETIsSUMMON);
    }
    public static UInt16 MaskMissEvent(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.MissEvent);
    }

    public static UInt16 MaskImmuneEvent(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.ImmuneEvent);
    }

    public static UInt16 MaskSkillDirectExportEvent(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.SkillDirectExportEvent);
    }
    public static UInt16 MaskAbsorbBloodEvent(UInt16 _value)
    {
        return (UInt16)(_value | (UInt16)SkillExportDataSerializeModule.ExportFlag.AbsorbBlood);
    }

    public static void CleanSyncDatas()
    {
        DataSerializeNumberHelper.ResetBaseTimeLine();

        if (SendDatas.Count > 0)
        {
            for (int i = 0; i < SendDatas.Count; i++ )
            {
                DiscardBattleHitPropertyData(SendDatas[i]);
            }
            SendDatas.Clear();
        }

        if (SerializeDatas.Count > 0)
        {
            for(int i = 0; i < SerializeDatas.Count; i++)
            {
                SerializeExportData.Discard(SerializeDatas[i]);
            }
            SerializeDatas.Clear();
        }

        TotalImportDamagePairsValueDict.Clear();
        ResetTimeTicker();
    }

    public static int GetTotalPairValue(ulong _srcID, ulong _tarID, int _value)
    {
        int _resultValue = _value;
        if (TotalImportDamagePairsValueDict.ContainsKey(_srcID))
        {
            Dictionary<ulong, int> _ImportDict = TotalImportDamagePairsValueDict[_srcID];
            if (_ImportDict.ContainsKey(_tarID))
            {
                _resultValue = _ImportDict[_tarID] + _resultValue;
                _ImportDict[_tarID] = _resultValue;
            }
            else
            {
                _ImportDict.Add(_tarID, _resultValue);
            }
        }
        else
        {
            Dictionary<ulong, int> _ImportDict = new Dictionary<ulong, int>();
            _ImportDict.Add(_tarID, _resultValue);

            TotalImportDamagePairsValueDict.Add(_srcID, _ImportDict);
        }
        return _resultValue;
    }
}

public class SerializeExportData : iSimpleManagedObjectInterface
{
    public uint ID;
    public byte Type;
    public ulong SrcID;
    public ulong TarID;
    public uint SkillID;
    public int SpellLevel;
    public ushort Flag;
    public int Value;
    public int Absorb;
    public sbyte EffectFlag;       // effect ani
    public bool IsSynced;
    public int TotalPairValue;  

    public override void Reset()
    {
        SrcID = 0;
        TarID = 0;
        SkillID = 0;
        SpellLevel = 0;
        Type = 0;
        Flag = 0;
        Value = 0;
        Absorb = 0;
        EffectFlag = 0;
        TotalPairValue = 0;
        IsSynced = false;
    }

    public static SerializeExportData GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<SerializeExportData>(16, 16, 0);
    }

    public static void Discard(SerializeExportData _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<SerializeExportData>(_obj);
    }
}
