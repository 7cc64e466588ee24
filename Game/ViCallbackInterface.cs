/// <summary>
/// Callback contracts for event dispatch with zero, one or two typed arguments or a tuple: each
/// callback reports Active, can be ended, is told when its caller clears, and runs with an event
/// ID. Also declares a tuple reader, a notifier, data read from a stream, and enums for log level,
/// booleans, array edits, data-node events and time bases.
/// </summary>
public interface ViCallbackInterface
{
    bool Active { get; }
    void End();
    void OnCallerClear();
    void Exec(uint eventID);
}

public interface ViCallbackInterface<T0>
{
    bool Active { get; }
    void End();
    void OnCallerClear();
    void Exec(uint eventID, T0 param0);
}

public interface ViCallbackInterface<T0, T1>
{
    bool Active { get; }
    void End();
    void OnCallerClear();
    void Exec(uint eventID, T0 param0, T1 param1);
}

public interface ViTupleCallbackInterface
{
    bool Active { get; }
    void End();
    void OnCallerClear();
    void Exec(uint eventID, ViTupleInterface tuple);
}

public interface ViTupleInterface
{
    object Value(uint idx);
    uint Size { get; }
}

public interface ViNotifierInterface
{
    void Notify();
}

public interface ViStreamDataInterface
{
    void Read(ViIStream IS);
}

/// <summary>
/// OK to ERROR count up from 0 and TOTAL is 4, the number of those levels; every name after TOTAL
/// is an alias that shares -1.
/// </summary>
public enum ViLogLevel
{
     OK = 0
    ,CRIT_OK
    ,WARNING
    ,ERROR
    ,TOTAL
    // 最低等级：RPC日志(Note)只在此等级写出；以下名字都是这一等级
    ,LOG_LOWEST = -1
    ,Note = LOG_LOWEST, Debug = LOG_LOWEST, debug = LOG_LOWEST, Net = LOG_LOWEST, Info = LOG_LOWEST, Low = LOG_LOWEST
    ,MSG = LOG_LOWEST, HIGH = LOG_LOWEST, TEST = LOG_LOWEST, MIN = LOG_LOWEST, kFourth = LOG_LOWEST, LOG_LEVEL_OPERATE = LOG_LOWEST
    ,ViLogLevel_None = LOG_LOWEST, Full = LOG_LOWEST, Normal = LOG_LOWEST, FLW = LOG_LOWEST, ViDebugLevel = LOG_LOWEST
}

public enum BoolValue
{
     FALSE = 0
    ,TRUE = 1
}

/// <summary>
/// Array edits numbered 0 to 5 in the order listed.
/// </summary>
public enum ViDataArrayOperator
{
     ADD_BACK = 0
    ,ADD_FRONT
    ,INSERT
    ,MOD
    ,DEL
    ,CLEAR
}

public enum ViReceiveDataNodeEventID
{
     START = 0
    ,UPDATE
    ,DESTROY
}

public enum ViSealDataState
{
     ACTIVE = 0
    ,DEACTIVE = 1
}

public enum ViStartTimeType
{
     WORLD = 0
    ,ENTITY = 1
    ,WORLD1970 = 2
}

public enum ViAccumulateTimeType
{
     SELF = 0
    ,WORLD = 1
}
