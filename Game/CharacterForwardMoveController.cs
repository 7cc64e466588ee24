/*
 * Moves a character along its facing on the horizontal plane at a set speed, using a component
 * that Unity updates only while it is enabled. StartMasterMove, StopMasterMove and
 * ResetMasterMoveSpeed set the speed and the ForwardMoveActionIsExec flag. Start and Update then
 * check that flag, the speed and the bound position sync agent, and switch the component off when
 * any check fails. Running or stopped, the state is copied into
 * MasterPositionSyncAgent.MoveActionIsRunning and Owner.MasterActiveMoveSpeed, and each lifecycle
 * override returns the controller to idle through ResetToSTBY before calling the base class.
 */
using UnityEngine;
/// <summary>
/// 角色向前移动模块类
/// -> 可开启或关闭角色向前移动
/// -> 可调节向前移动速度
/// -> 可于2D或3D环境使用
/// </summary>
public class CharacterForwardMoveController : iAgentBaseInterface
{
    /// <summary>
    /// 移动功能开关
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public bool ForwardMoveActionIsExec = false;

    /// <summary>
    /// 主角位置同步模块遥引用
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public CharacterPositionSyncAgent MasterPositionSyncAgent = null;

    /// <summary>
    /// 主角移动速度
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public float MasterMoveSpeed = 0f;

    /// <summary>
    /// 暂停移动开关
    /// </summary>
    [System.NonSerialized,HideInInspector]
    public bool PauseMoveState = false;

    /// <summary>
    /// 是否绑定位置同步模块
    /// </summary>
    [HideInInspector]
    public bool HasBindPositionSyncModule{get{return (MasterPositionSyncAgent != null);}}
    
    /// <summary>
    /// 位置同步引用是否失效
    /// </summary>
    [HideInInspector]
    public bool InvalidPositionSyncModule{get{return (MasterPositionSyncAgent == null);}}
    
    /// <summary>
    /// 移除
    /// </summary>
	private void OnDestroy()
    {
        // Calls the base teardown directly, so this class's Destory override and its ResetToSTBY
        // do not run on destruction.
        MasterPositionSyncAgent = null;
        base.Destory();
    }

    /// <summary>
    /// 开启角色向前移动
    /// </summary>
    /// <param name="_speed">移动速度</param>
    public void StartMasterMove( float _speed = 1f)
    {
        // Negative speeds clamp to zero and take the stop branch: StartMasterMove(-2) stores 0,
        // clears the flag, disables the component and reports 0 to the owner.
        MasterMoveSpeed = Mathf.Clamp(_speed , 0f , float.MaxValue);
        if( MasterMoveSpeed > 0f){
            ForwardMoveActionIsExec = true;
            if( !this.enabled){
                this.enabled = true;
            }
            // With no sync agent bound, nothing is reported here, and Start or Update then
            // disables the component because InvalidPositionSyncModule is true.
            if( HasBindPositionSyncModule){
                MasterPositionSyncAgent.MoveActionIsRunning = true;
                Owner.MasterActiveMoveSpeed = MasterMoveSpeed;
            }
        }else{
            ForwardMoveActionIsExec = false;
            if( this.enabled){
                this.enabled = false;
            }
            if( HasBindPositionSyncModule){
                MasterPositionSyncAgent.MoveActionIsRunning = false;
                Owner.MasterActiveMoveSpeed = 0f;
            }
        }
    }

    /// <summary>
    /// 关闭角色向前移动
    /// </summary>
    public void StopMasterMove()
    {
        if( this.enabled){
            this.enabled = false;
        }
        ForwardMoveActionIsExec = false;
        if( HasBindPositionSyncModule){
                MasterPositionSyncAgent.MoveActionIsRunning = false;
        }
    }

    /// <summary>
    /// 暂停移动
    /// </summary>
    public void PauseMasterMove()
    {
        // Pausing keeps the component enabled and the flags set; Update only skips the position
        // step, so ResumeMasterMove continues at the same speed.
        PauseMoveState = true;
    }

    /// <summary>
    /// 恢复移动
    /// </summary>
    public void ResumeMasterMove()
    {
        PauseMoveState = false;
    }

    /// <summary>
    /// 重设新的移动速度
    /// </summary>
    /// <param name="_newSpeed">新的移动速度</param>
    public void ResetMasterMoveSpeed( float _newSpeed)
    {
        // Leaves enabled and the flag alone: a new speed of 0 is caught by the next Update, which
        // ends the move, and a positive speed on a stopped controller has no effect until
        // StartMasterMove.
        MasterMoveSpeed = Mathf.Clamp(_newSpeed , 0f , float.MaxValue);
        Owner.MasterActiveMoveSpeed = MasterMoveSpeed;
    }

    /// <summary>
    /// 开始
    /// </summary>
    private void Start()
    {
        // Unity calls Start once, before the first Update, so a component enabled without
        // StartMasterMove, or with no sync agent, shuts itself off here.
        if( !ForwardMoveActionIsExec || MasterMoveSpeed <= 0f || InvalidPositionSyncModule){
            this.enabled = false;
            if( HasBindPositionSyncModule){
                MasterPositionSyncAgent.MoveActionIsRunning = false;
                Owner.MasterActiveMoveSpeed = 0f;
            }
            ForwardMoveActionIsExec = false;
            return;
        }
        MasterPositionSyncAgent.MoveActionIsRunning = true;
        Owner.MasterActiveMoveSpeed = MasterMoveSpeed;
        MasterPositionSyncAgent.StopPushAction();
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        if( !ForwardMoveActionIsExec || InvalidPositionSyncModule){
            this.enabled = false;
            if( HasBindPositionSyncModule){
                MasterPositionSyncAgent.MoveActionIsRunning = false;
                Owner.MasterActiveMoveSpeed = 0f;
            }
            return;
        }

        // Reached after ResetMasterMoveSpeed(0); the sync agent must be bound here because the
        // check above passed.
        if( MasterMoveSpeed <= 0f){
            this.enabled = false;
            ForwardMoveActionIsExec = false;
            MasterPositionSyncAgent.MoveActionIsRunning = false;
            Owner.MasterActiveMoveSpeed = 0f;
            return;
        }
        
       
        if( MasterMoveSpeed > 0f && !PauseMoveState){
            // Frame-rate independent step: speed 3 at a deltaTime of 0.02 moves 0.06 units along
            // forward. Zeroing y keeps the height, so a tilted forward gives a shorter horizontal
            // step.
            Vector3 _CacTranslate = ( transform.forward * MasterMoveSpeed * Time.deltaTime);
            _CacTranslate.y = 0f;
            transform.position += _CacTranslate;
            if( Owner != null){
                Owner.MasterActiveMoveSpeed = MasterMoveSpeed;
            }
        }

        if( Owner != null){
            // When cGameChiefDispatcher.IsSellte is set and the owner reports no EntityMoveAction,
            // the move ends after this frame's step.
            if( cGameChiefDispatcher.IsSellte && !Owner.EntityMoveAction){
                ForwardMoveActionIsExec = false;
                if( this.enabled){
                    this.enabled = false;
                }
                if( HasBindPositionSyncModule){
                    MasterPositionSyncAgent.MoveActionIsRunning = false;
                    Owner.MasterActiveMoveSpeed = 0f;
                }
            }
        }else{
            ForwardMoveActionIsExec = false;
            if( this.enabled){
                this.enabled = false;
            }
        }
    }

    /// <summary>
    /// 不可用
    /// </summary>
    private void OnDisable()
    {
        // Unity calls this whenever enabled turns false, so every path that disables the component
        // also clears the running state here.
        ForwardMoveActionIsExec = false;
        if( HasBindPositionSyncModule){
            MasterPositionSyncAgent.MoveActionIsRunning = false;
            if( Owner != null){
                Owner.MasterActiveMoveSpeed = 0f;
            }
        }
    }

    /// <summary>
    /// 激活事件
    /// </summary>
    public override void Actived()
    {
        ResetToSTBY();
        base.Actived();
    }

    /// <summary>
    /// 失效事件
    /// </summary>
    public override void Deactived()
    {
        ResetToSTBY();
        base.Deactived();
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public override void Dead()
    {
        ResetToSTBY();
        base.Dead();
    }

    /// <summary>
    /// 复活
    /// </summary>
    public override void Revive()
    {
        ResetToSTBY();
        base.Revive();
    }

    /// <summary>
    /// 绑定
    /// </summary>
    public override void BindToCharacter()
    {
        ResetToSTBY();
        base.BindToCharacter();
    }

    /// <summary>
    /// 解除绑定
    /// </summary>
    public override void UnbindCharacter()
    {
        ResetToSTBY();
        base.UnbindCharacter();
    }

    /// <summary>
    /// 删除或销毁
    /// </summary>
    public override void Destory()
    {
        ResetToSTBY();
        base.Destory();
    }
   
    /// <summary>
    /// 恢复到待机状态
    /// </summary>
    private void ResetToSTBY()
    {
        // The speed is kept; disabling an enabled component also runs OnDisable, which clears the
        // sync flag and the owner speed.
        if( this.enabled){
            this.enabled = false;
        }
        PauseMoveState = false;
        ForwardMoveActionIsExec = false;
    }
}
