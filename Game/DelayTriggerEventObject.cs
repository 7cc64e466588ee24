/*
 * Timer event payloads for delayed work: firing a level trigger, attacking targets around a point
 * or in a sector, and a timer tied to a dynamic object. The Reset overrides restore fields to
 * their initial values. The dynamic object event is taken from and returned to the shared object
 * pool through its static helpers.
 */
using UnityEngine;

/// <summary>
/// 延迟触发触发器
/// </summary>
public class DelayLevelTriggerEventObject:   TimerEventObject
{
    public TriggerObjectStruct tos;
    /// <summary>
    /// int.MinValue marks that no trigger ID has been set, and Reset puts it back.
    /// </summary>
    public int triggerID = int.MinValue;
	
	
	public bool ShowBlood=true;

    public bool IsEnemyCamp = true;

    /// <summary>
    /// Calls the base reset first, then restores this class's fields to their declared initial
    /// values.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        triggerID = int.MinValue;
        tos = null;
		ShowBlood=true;
        IsEnemyCamp = true;
    }
}

/// <summary>
/// 延迟攻击圆形范围内所有可以被攻击的目标
/// </summary>
public class DelayAttackAllTargetInRoundEventObject :TimerEventObject
{
	public Vector3 Center;
	public float Radius;

    public bool UsekillEffectPar1 = false;

    public Vector2 CenterV2;
    public bool SelfPostionFlag = false;//当选择自己的坐标时 为true;

    public bool UseSkillEffectPar2 = false;//是否采用半径及夹角的扇形范围伤害

    public float HalfDegree;//扇形伤害夹角半度数

    public bool ExcludeSelf = false;
}

/// <summary>
/// 动态物体计时器事件
/// </summary>
public class DynamicObjectTimerEvent : TimerEventObject
{
    public uint DynamicObjectUniqueID;

    public override void Reset()
    {
        base.Reset();
        DynamicObjectUniqueID = 0;
    }

    //由对象池创建和分配事件内存
    public static DynamicObjectTimerEvent GetEvent()
    {
        return SimpleObjectPoolManager.Instance.GetObject<DynamicObjectTimerEvent>(16, 16, 0);
    }
    //由对象池丢弃和释放事件内存(用户无法访问其它地方，用户无法读到引用，但是可以读到它指向的数据)
    public static void DiscardEvent(DynamicObjectTimerEvent _event)
    {
        // A null event is ignored instead of being handed to the pool.
        if (_event == null)
            return;
        SimpleObjectPoolManager.Instance.Discard<DynamicObjectTimerEvent>(_event);
    }
}
