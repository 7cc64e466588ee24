/*
 * Moves a guardian object toward the target held in its position unit from
 * BattleGuardianEntityPositionModule, keyed by GuardianEntityID. BindGuardianPositionUnit must run
 * after GuardianEntityID is set; Update then either jumps to the target when ForceRefresh is set
 * or steps toward it at FollowSpeed.
 */
using UnityEngine;

/// <summary>
/// 保护神定位控件: 以守护实体ID绑定BattleGuardianEntityPositionModule的位置单元, 每帧跟随主人同步来的位置;
/// 单元要求强制刷新时(传送)直接放到目标位置
/// </summary>
public class GuardianCityModeController : MonoBehaviour
{
    //跟随速度(米/秒), 此处选定
    public static float FollowSpeed = 6f;

    public ulong GuardianEntityID = 0;
    public ulong GuardianMasterID = 0;
    public int GuardianTemplate = 0;

    private BattleGuardianEntityPositionModule.GuardianPositionUnit mPositionUnit = null;

    public void BindGuardianPositionUnit()
    {
        mPositionUnit = BattleGuardianEntityPositionModule.BindGuardianPositionUnit(GuardianEntityID);
        // Seeding the target with the current position keeps the object still until a real target
        // arrives.
        mPositionUnit.TargetPosition = transform.position;
        mPositionUnit.ForceRefresh = false;
    }

    public void UnbindGuardianPositionUnit()
    {
        if (mPositionUnit != null)
        {
            BattleGuardianEntityPositionModule.UnbindGuardianPositionUnit(GuardianEntityID);
            mPositionUnit = null;
        }
    }

    void Update()
    {
        if (mPositionUnit == null)
        {
            return;
        }
        if (mPositionUnit.ForceRefresh)
        {
            transform.position = mPositionUnit.TargetPosition;
            // Cleared after jumping so the next frames go back to smooth following.
            mPositionUnit.ForceRefresh = false;
            return;
        }
        // MoveTowards never overshoots: at 6 m/s and 0.02 s per frame the object advances at most
        // 0.12 m.
        transform.position = Vector3.MoveTowards(transform.position, mPositionUnit.TargetPosition, FollowSpeed * Time.deltaTime);
    }
}
