/*
 * Turns joystick input into character movement each frame. LateUpdate starts the owner's manual
 * move while the stick is moved and every input and owner flag allows it, and stops the move
 * otherwise. Update, every fifth frame in joystick mode, steps toward the follow position to find
 * the farthest reachable point and syncs it to the owner. Every third frame in challenge mode it
 * picks an aim target and shows it in the aim window. OnDisable stops the manual move.
 */
using UnityEngine;
/// <summary>
/// 摇杆处理器 - 根据摇杆状态进行处理
/// </summary>
public class CharacterJoystickController : iAgentBaseInterface
{
    /// <summary>
    /// 摇杆状态
    /// </summary>
    public static readonly int JoyStateCheckTicker;
    #region 被遥控器引发的事件
    void LateUpdate()
    {
        if( Owner != null){
            // Stop is called every frame any of the four conditions fails, so manual movement ends
            // as soon as input is blocked.
            if( JoystickController.JoystickIsMoved && !InputSystemManager.DisableManualInput && Owner.EntityCanMove && !Owner.BattleEntityDisableManualCommandMask){
                Owner.StartFreeManualMove_ManualCommand();
            }else{
                Owner.StopFreeManualMove_ManualCommand();
            }
        }
    }
    #endregion
    #region 强制刷新角色未来位置
    public static readonly int JoystickModeForceSyncFuturePositionTimeTicker = 5;

	public static readonly float ForwardStepLenght = 0.4f;
	public static readonly float ForwardMaxLenghtDepSpeedFactor = 2.0f;
	#endregion
    #region 标记选择的目标
    public static readonly int MarkAimTargetTimeTicker = 3;
    void Update()
    {
        if( Owner != null){
            if( Time.frameCount % JoystickModeForceSyncFuturePositionTimeTicker == 0 && InputSystemManager.IsJoystickMode && Owner.IsMove){


                Vector3 LeastPosition = Owner.RootPosition;
                Vector3 SectionPosition = LeastPosition;
				// The probe reach scales with speed: a HostSpeed of 1.5 gives 3.0, probed at 0.4,
				// 0.8, and so on up to 2.8 in 0.4 steps. The last free point before the first
				// blocked one is kept; if the first probe is blocked, the root position is synced.
				float LecthThreshold = Owner.HostSpeed * ForwardMaxLenghtDepSpeedFactor ;
                Vector3 DestPosition = InputSystemManager.FollowPosition;

                // When the follow position equals the root, normalizing gives a zero vector and
                // every probe lands on the root.
                Vector3 DirectionToDest = (DestPosition - SectionPosition).normalized;
                for( float _LecthValue = ForwardStepLenght ; _LecthValue <= LecthThreshold ; _LecthValue += ForwardStepLenght){
                    Vector3 EndPointPos = DirectionToDest * _LecthValue + SectionPosition;
                    // Blocking is tested on x and z only.
                    if(NavigationCommon.IsBlock( EndPointPos.x , EndPointPos.z) == true){
                        break;
                    }
                    LeastPosition = EndPointPos;
                }
                Owner.SyncFutureSectionCellPosition(LeastPosition);
            }

            if( Time.frameCount % MarkAimTargetTimeTicker == 0 && cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE && !Owner.SkillState){
                // The search range is the normal skill range times the owner's distance factor;
                // with no target found, ShowTarget gets 0.
                iCharacterControllerBaseInterface TargetObject = SkillControllerContextConfigData.DirectFilterTarget( Owner , Owner.BindNormalSkillMaxDistance * Owner.SkillDistanceFactor , true);
                cWndManager.Instance.OutCallActiveResidentWnd( WndModuleDefine.WNDMODULE.WND_AIM);
                if( TargetObject == null){
                    AllWndInstance.Instance.UIAimWndInstance.ShowTarget( 0);
                }else{
                    AllWndInstance.Instance.UIAimWndInstance.ShowTarget( TargetObject.ID);
                }
            }
        }
    }
    #endregion
    #region 摇杆不可用
    void OnDisable()
    {
        if( Owner != null){
            Owner.StopFreeManualMove_ManualCommand();
        }
    }
    #endregion
}
