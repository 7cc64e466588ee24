using UnityEngine;

/// <summary>
/// 角色死亡 统一定义事件
/// </summary>
public class CharacterDestroyEvent: TimerEventObject
{
    /// <summary>
    /// Reset is not overridden here, so it leaves this field unchanged.
    /// </summary>
    public ulong mCharacterID;
}
