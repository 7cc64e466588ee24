/// <summary>
/// 触发物(TriggerObjectStruct.Type)的配置类型。
/// 传送触发即配置里的传送阵类型(LevelMainLogicModule.TRIGGERTYPE.TRIGGER_TYPE_TRANSFERMATRIX)；
/// its MonsterID names the paired trigger in the other space.
/// </summary>
public enum TriggerType
{
    deliverTrigger = (int)LevelMainLogicModule.TRIGGERTYPE.TRIGGER_TYPE_TRANSFERMATRIX,
}
