/*
 * Holds one remote player's state (id, position, model, name, level, mount, action and guardian)
 * in an object drawn from a shared pool. GetInstance takes an object from that pool and Discard
 * returns it. Reset clears most fields, leaving PlayerBlessLevel and PlayerBadgetId untouched, and
 * sends any guardian controller's game object back to the async pool.
 */
using System;
using UnityEngine;

/// <summary>
/// 远端可以操作的玩家
/// </summary>
public class RemoteSlavePlayerUnit : iSimpleManagedObjectInterface
{
    public static readonly ResType RemoteSlavePlayerType = ResType.T_CityEntity;
    /// <summary>
    /// 操纵远端角色的编号
    /// </summary>
    public UInt64 SlaveID = 0;

    /// <summary>
    /// 远端角色位置
    /// </summary>
    public Vector3 SlavePosition = CharacterConfigDefine.FriendSYBYPosition;

    /// <summary>
    /// 远端角色的模型编号
    /// </summary>
    public UInt32 SlaveHeroTemplate = 0;

    public string SlaveWingMainName = string.Empty;

    /// <summary>
    /// 远端角色的UI
    /// </summary>
    public RemotePlayerController BindSlaveCharacter = null;

    /// <summary>
    /// 玩家名
    /// </summary>
    public string PlayerName = string.Empty;

    /// <summary>
    /// 标记刷名字
    /// </summary>
    public bool RefreshPlayerName = true;

    /// <summary>
    /// 玩家等级
    /// </summary>
    public UInt32 PlayerLevel = 0;

    /// <summary>
    /// 玩家坐骑Id
    /// </summary>
    public int SlaveMountID = 0;

    /// <summary>
    /// 玩家坐骑星级
    /// </summary>
    public int SlaveMountStar = 0;

    public int SlaveMountTemplateID = 0;

    /// <summary>
    /// 角色状态
    /// </summary>
    public Int16 SlaveAction = 0;

    //保护神
    public int GuardianTemplateID = 0;

    //玩家祝福等级
    public Int16 PlayerBlessLevel = 0;

    /// <summary>
    /// 保护神定位控件
    /// </summary>
    public GuardianCityModeController GuardianController = null;

    public Int16 PlayerBadgetId = 0;

    public override void Reset()
    {
        SlaveID = 0;
        SlavePosition = CharacterConfigDefine.FriendSYBYPosition;
        SlaveHeroTemplate = 0;
        SlaveWingMainName = string.Empty;
        // The controller reference is only dropped; its game object is not returned to any pool
        // here.
        BindSlaveCharacter = null;
        PlayerName = string.Empty;
        RefreshPlayerName = true;
        PlayerLevel = 0;

        SlaveMountID = 0;
        SlaveMountStar = 0;
        SlaveMountTemplateID = 0;
        SlaveAction = 0;

        //释放保护神
        GuardianTemplateID = 0;
        // Unbinding happens before the guardian object is discarded. Nulling the reference
        // afterwards means a second Reset does not discard the same object again.
        if (GuardianController != null)
        {
            GuardianController.UnbindGuardianPositionUnit();
            AsynGameObjectPoolManager.Instance.Discard(GuardianController.gameObject);
        }
        GuardianController = null;
    }

    public static RemoteSlavePlayerUnit GetInstance()
    {
        // Objects from this pool should go back through Discard below.
        return SimpleObjectPoolManager.Instance.GetObject<RemoteSlavePlayerUnit>(16, 16, 0);
    }

    public static void Discard(RemoteSlavePlayerUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<RemoteSlavePlayerUnit>(_obj);
    }
}
