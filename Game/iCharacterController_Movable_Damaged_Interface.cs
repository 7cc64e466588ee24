/*
 * Gives a damageable character position sync by creating and initialising a movable position-sync
 * executor from PositionSyncAgent and the root object after the base sync setup. Destory clears
 * that executor reference before the base teardown. The remaining overrides only forward to the
 * base class, so any behaviour added to them must keep the base call to preserve the existing
 * setup order.
 */
#region nameSpace
#endregion
/// <summary>
/// 角色接口控制器：具备AI、技能、被攻击、移动、死亡能力,同时兼容了位置同步能力
/// </summary>
public class iCharacterController_Movable_Damaged_Interface : iCharacterController_Damaged_Interface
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
        // The base setup runs first, then a new executor replaces the field and is initialised
        // right away.
        base.ProcessCharacterPositionSyncExecutor();

        // 位置矫正、入场执行器：移动角色
        miCharacterPositionSyncExecutorInterfaceRef = new CharacterPositionSyncExecutor_Movable(this,PositionSyncAgent,mCharacterRootGameObjectRef);

        // 初始化
        miCharacterPositionSyncExecutorInterfaceRef.InitObject();
    }
#endregion

#region  控制器初始化
    /// <summary>
    /// 获取角色相关组件
    /// </summary>
    public override void GetCharacterAgentComponent()
    {
        // 继续获取公共组件
        base.GetCharacterAgentComponent();
    }

    /// <summary>
    /// 角色威力系统刚体控制器
    /// </summary>
    public override void ProcessRootMoveRigibody()
    {
        // 刚体控制器
        base.ProcessRootMoveRigibody();
    }

    /// <summary>
    /// 初始内部引用组件：组件之间相互影响的设置整理
    /// </summary>
    public override void ProcessComponentInnerRefence()
    {
        // 继续处理公共引用
        base.ProcessComponentInnerRefence();
    }

    /// <summary>
    /// 初始化角色运行时数据
    /// </summary>
    public override void InitComponentData()
    {
        // AIAgent部分需要执行初始化赋值
        base.InitComponentData();
    }
#endregion

#region 接口封装
    /// <summary>
    /// 取消绑定
    /// </summary>
    public override void UnbindCharacter()
    {
        // Unbinding adds nothing here and relies fully on the base logic.
        base.UnbindCharacter();
    }

    /// <summary>
    /// 销毁角色控制器
    /// </summary>
    public override void Destory()
    {
        // Only the executor reference is dropped; all other cleanup is done by the base teardown.
        miCharacterPositionSyncExecutorInterfaceRef = null;

        // 父类接口销毁
        base.Destory();
    }
#endregion
}
