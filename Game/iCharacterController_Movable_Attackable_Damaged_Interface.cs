/*
 * Gives an attackable and damageable character position sync. During setup it creates and
 * initialises a movable position-sync executor from PositionSyncAgent and the root object.
 * BindLocalSyncUnit returns any old pooled sync unit and takes a new one only for the control
 * modes that need it. Destory drops the executor reference before the base teardown.
 */
#region nameSpace
#endregion
/// <summary>
/// 角色接口控制器：具备AI、技能、被攻击、移动、死亡能力,同时兼容了位置同步能力
/// </summary>
public abstract class iCharacterController_Movable_Attackable_Damaged_Interface : iCharacterController_Attackable_Damaged_Interface
{
    #region 角色还原位置表现系统执行器
    /// <summary>
    /// 角色位置矫正、入场执行器处理接口
    /// </summary>
    public iCharacterPositionSyncExecutorInterface miCharacterPositionSyncExecutorInterfaceRef;
    #endregion

#region 角色交互系统处理
    /// <summary>
    /// 角色位置矫正、入场执行器
    /// </summary>
    public override void ProcessCharacterPositionSyncExecutor()
    {
        // The base setup runs before the movable executor replaces the field.
        base.ProcessCharacterPositionSyncExecutor();

        // 位置矫正、入场执行器：移动角色
        miCharacterPositionSyncExecutorInterfaceRef = new CharacterPositionSyncExecutor_Movable(this,PositionSyncAgent,mCharacterRootGameObjectRef);

        // 初始化
        miCharacterPositionSyncExecutorInterfaceRef.InitObject();
    }
#endregion

#region 接口封装
    /// <summary>
    /// 销毁角色控制器
    /// </summary>
    public override void Destory()
    {
        // Only the reference is cleared here; the base teardown follows.
        miCharacterPositionSyncExecutorInterfaceRef = null;

        // 父类接口销毁
        base.Destory();
    }

    /// <summary>
    /// 绑定本地位置同步单元
    /// </summary>
    protected override void BindLocalSyncUnit()
    {
        // 先回收旧的同步单元
        if (mLocalPositionSyncUnit != null)
        {
            // The old unit is returned to the pool before rebinding, so repeated calls never keep
            // two units.
            LocalEntityPositionSyncUnit.Discard(mLocalPositionSyncUnit);
            mLocalPositionSyncUnit = null;
        }

        // 本地主控、远程从属及本地玩家角色需要位置同步
        if (IsLocalMaster || IsRemoteSlave || IsLocalPlayer)
        {
            // Only local master, remote slave and local player characters get a unit; all other
            // characters keep it null. BindID ties the unit to this character's ID.
            mLocalPositionSyncUnit = LocalEntityPositionSyncUnit.GetInstance();
            mLocalPositionSyncUnit.BindID = ID;
        }
    }
#endregion
}
