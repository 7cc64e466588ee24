/*
 * Declares a game unit: an RPC entity with an ID, a type byte, a name and an active flag, enabled
 * with an ID, started and ended through pre, main and after hooks, ticked with elapsed time and
 * tested against state conditions.
 */
using System;

public enum ViGameUnitPropertyIndex
{
	INF = 0,
	SUP = 0
}

public enum ViGameUnitClientMethod
{
    INF = 0,
    SUP = 0
}

public enum ViGameUnitCellMethod
{
    INF = 0,
    SUP = 0
}

public interface ViGameUnit : ViRPCEntity
{
    ulong ID { get; }
    byte Type { get; }
    string Name { get; }
    bool Active { get; }

    void Enable(ulong ID);

    void PreStart();                                        //脚本初始化
    void Start();
    void AftStart();

    void PreEnd();
    void End();                                             //脚本结束
    void AftEnd();

    void Tick(float fDeltaTime);

    bool IsMatch( ViStateConditionStruct condition);
}
