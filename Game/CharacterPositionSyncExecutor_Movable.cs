/*
 * Keeps a movable character on valid navigation ground each late update and smooths its position.
 * LateUpdate calls CalcNewPosition, which samples the nav ground height under the root. On valid
 * ground it records that point as the last valid position, snaps the root to it unless a knock
 * action is running, then runs one of two push-apart passes. Off the mesh it pins the root back to
 * the last valid point, or for a joystick-driven manual hero first probes a fan of directions.
 * LateUpdate then averages the last eight root positions into Master.AveWorldPosition.
 */
#define Character_Direction_Use_Velocity

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 该方法是一个虚方法，后续，应该该为协程来进行一块一块的调整处理，因为该方法涉及到推挤效果，还有一段时间的修正
/// </summary>
public partial class CharacterPositionSyncExecutor_Movable : iCharacterPositionSyncExecutorInterface
{

    private static readonly float mNeedAntiPushDistance = 0.1f;

    private static readonly float AntiPushSpeed = 2.5f;

    private bool mStopMovePositionInThisSkill;  // 是不是需要在该动作里面滑步

    private bool mPushedProcessIsRunning;
    private bool mKnockUpProcessIsRunning;
    /// <summary>
    /// Checked by SetPosition and ForceSetPosition to decide whether a running push must be
    /// stopped; BindToCharacter clears it.
    /// </summary>
    private bool mKnockActionIsStart;
    private float KnockVelocity;
    private float KnockTimerSmoothDelta;

    public CharacterPositionSyncExecutor_Movable( iCharacterControllerBaseInterface CharacterController,
                                                CharacterPositionSyncAgent CharacterPositionSyncAgentRef, GameObject root) :
        base(CharacterController, CharacterPositionSyncAgentRef, root)
    {
        // LateUpdate returns immediately unless this flag is true, so setting it here is what
        // enables per-frame position correction for the entity.
        CharacterPositionSyncAgentRef.mIsMovable = true;
    }


    public static readonly float mReCalcGroundHeightDeltaMaxLenght = 1.00f;
    public static readonly float mReCalcGroundHeightMaxDelta = 0.00f;
    public static readonly float mReCalcGroundHeightDistanceMinDelta = 0.02f;
    public static readonly float mMaxDistanceRerollback = 0.05f;

    public float mReCalcGroundHeightDistanceDelta = 0.01f; //该值，应该和下面的mReCalcGroundHeightDeltaStep，做一个倒数的比例值关系
    public float mReCalcGroundHeightDeltaStep = 0.01f;

    public float mPushSmoothTime = 0.05f;
    public float mPushMaxMoveSpeed = 100.0f;

    /// <summary>
    /// Eight-slot history for the averaged position. LateUpdate overwrites one slot per frame, so a
    /// jump of 0.8 units moves the average by 0.1 on the first frame and reaches the full jump
    /// after eight frames.
    /// </summary>
    private const uint mPosAveNum = 8;
    private Vector3[] mPositionList = new Vector3[mPosAveNum];
    private Vector3 mAvePosition = Vector3.zero;
    private uint mNextAveListIndex = 0;

    private Vector3 mRootWorldPosition = Vector3.zero;
    private Vector3 mRootPreLastPosition = Vector3.zero;

    // 技能的防推动态行为（锁住自己的位置）
    // 技能连击的时候，也是锁住自己的位置的时候
    private bool mSkillAntiPushProcessFlag = false;


    private float mOwnRadius = 0.5f;
    private float mPreGroundHeight = 0.0f;

    private List<Vector2> mClosedCharacterPositionList = new List<Vector2>();
    /// <summary>
    /// Holds a point on the world XZ plane: x stores world x and y stores world z.
    /// </summary>
    private Vector2 mLastCheckedGroundHeightPosition = Vector2.zero;
    private Vector2 mCurrentGroundPosition = Vector2.zero;
    

    public static readonly float InvalidNavGroundCheckAngleDelta = 15.0f;
    /// <summary>
    /// Works out to 10 probe steps: 160 / 15 = 10.67, truncated to 10. CalcNewPosition uses i =
    /// 1..9, i.e. angles from 15° to 135° on each side.
    /// </summary>
    public static readonly int InvalidNavGroundCheckCount = (int)(160.0f / InvalidNavGroundCheckAngleDelta);

    public static readonly float MaxFreeSpacePushSpeedFactor = 0.8f;
    public static readonly float MaxFreeSpacePushDistanceFactor = 2.0f;
    /// <summary>
    /// Tuning for the push-apart passes. With MaxRadiusDeltaLerpFactor at 2, no push happens when
    /// this character's radius is at least twice that of the character it overlaps.
    /// </summary>
    public static readonly float MaxRadiusDeltaLerpFactor = 2.0f;

    /// <summary>
    /// Last XZ point found on valid nav ground, with y set to that ground height. It is the
    /// fallback target whenever the root leaves the mesh.
    /// </summary>
    private Vector3 mPreValidWorldPosition = Vector3.zero;

    /// <summary>
    /// Teleport-style placement. Filling every average slot makes AveWorldPosition jump to the new
    /// position at once instead of easing in over eight frames. The given point also becomes the
    /// last valid position and ground height without any nav-mesh check.
    /// </summary>
    public override void SetPosition(Vector3 position)
    {
        for (uint i = 0; i < mPositionList.Length; i++)
        {
            mPositionList[i] = position;
        }
        mNextAveListIndex = 0;
        // 设置了角色位置，就应该强制重新计算下行走地面的高度了

        mLastCheckedGroundHeightPosition.x = position.x;
        mLastCheckedGroundHeightPosition.y = position.z;
        mCurrentGroundPosition = position;

        this.mPreValidWorldPosition = position;
        this.mPreGroundHeight = this.mPreValidWorldPosition.y;
        // Master sees the new valid position immediately, before the next LateUpdate runs
        // CalcNewPosition.
        Master.BattleEntityValidPosition = this.mPreValidWorldPosition;

        if (mKnockActionIsStart)
        {
            StopPushAction();
        }
    }
    /// <summary>
    /// Resets only the averaging buffer and any push; the last valid position is kept. If the new
    /// point is off the nav mesh, the next CalcNewPosition pins the root back to, or probes around,
    /// the old valid point.
    /// </summary>
    public override void ForceSetPosition(Vector3 position)
    {
        for (uint i = 0; i < mPositionList.Length; i++)
        {
            mPositionList[i] = position;
        }
        mNextAveListIndex = 0;
        if (mKnockActionIsStart)
        {
            StopPushAction();
        }
    }

    public override void ActionAnimationStart(string stringPar)
    {
    }

    public override void ActionAnimationStop(string stringPar)
    {
        // Clearing here means the per-skill flag lasts only until the current action animation
        // stops.
        mStopMovePositionInThisSkill = false;
    }
    
    // 死亡行为
    public override void Dead()
    {
        // Stops any push and drops the anti-push flag before the base handles death, so no push
        // carries on for a dead entity.
        StopPushAction();
        mSkillAntiPushProcessFlag = false;

        base.Dead();
    }
    // 冻结行为
    public override void Deactived()
    {
        // Same teardown as Dead, followed by the base deactivation.
        StopPushAction();
        mSkillAntiPushProcessFlag = false;

        base.Deactived();
    }
    public override void BindToCharacter()
    {
        // Clears all push and knock flags before the base bind, so a reused executor starts with
        // no stale push state.
        mPushedProcessIsRunning = false;
        mKnockUpProcessIsRunning = false;
        mKnockActionIsStart = false;
        mSkillAntiPushProcessFlag = false;
        base.BindToCharacter();
    }
    public override void UnbindCharacter()
    {
        StopPushAction();

        base.UnbindCharacter();
    }


    /// <summary>
    /// Runs once per LateUpdate. ERRORGROUNDHEIGHT from the nav query marks a point off the
    /// walkable mesh and selects the correction branch; any other value is a valid ground height.
    /// </summary>
    private void CalcNewPosition()
    {
        Vector3 calcWorldPosition = Master.RootPosition; //位置处理的时候，该位置是基于模型中点的位置
        float currentGroundHeight = NavigationCommon.GetNavGroundHeight(calcWorldPosition.x, calcWorldPosition.z);
        if ( currentGroundHeight == NavigationCommon.ERRORGROUNDHEIGHT )
        {
            // 如果当前角色的移动时，是按照击退、或者空中特殊的效果移动的话，那么外部控制逻辑必须执行一遍击地过程，来确保角色的高度合理性。所以这里不限制角色无法飞到空气墙外面去
            if (Master.KnockActionIsProcessing)
            {
                // 角色被击中换行的特殊效果中，就让它继续飞行就好了
                Vector3 calcValidPosition = mPreValidWorldPosition;
                // During a knock only x and z are pulled back to the last valid point. y keeps the
                // current height, so vertical knock motion continues while horizontal travel past
                // the mesh edge is undone.
                calcValidPosition.y = calcWorldPosition.y;
                mCharacterPositionSyncAgentRef.MasterRoot.position = calcValidPosition;
            }
            else
            {
                // 由于移动，导致 走出了有效寻路的范围，那么强制设置角色位置
                if (Master.IsMove)
                {
                    // Only a manual hero in joystick mode gets edge sliding; any other case goes
                    // straight back to the last valid point.
                    if (Master.Manual && InputSystemManager.IsJoystickMode)
                    {
                        Transform helper = Master.CalcHelper;
                        helper.localEulerAngles = Vector3.zero;
                        helper.position = this.mPreValidWorldPosition;
                        Vector3 helperForwad = helper.eulerAngles;
                        // One frame of movement at the host speed; every probe length is a
                        // fraction of this.
                        float heroMoveSpeed = Master.HostSpeed * Time.smoothDeltaTime;
                        for (int i = 1; i < InvalidNavGroundCheckCount; i++)
                        {
                            float angle = i * InvalidNavGroundCheckAngleDelta;
                            float moveRate = heroMoveSpeed * Mathf.Cos(angle * Mathf.Deg2Rad);
                            // Probe length follows the cosine of the angle but stays within 40–90%
                            // of one frame's move. At 15°, cos≈0.97 is clamped to 90%; at 60° it
                            // gives 50%; at 90° and beyond it is held at 40%.
                            moveRate = Mathf.Clamp(moveRate, heroMoveSpeed * 0.4f, heroMoveSpeed * 0.9f);

                            // 正向左
                            helper.localEulerAngles = Vector3.zero;
                            // Probes alternate +angle then −angle at each step, so the narrowest
                            // turn on either side is tried before any wider one. The helper's
                            // local rotation is zeroed first, so angles are measured from its
                            // unrotated forward around the last valid point.
                            helper.Rotate(0, angle, 0, Space.Self);
                            Vector3 calcResultPosition = helper.forward * moveRate + this.mPreValidWorldPosition;
                            float calcGroundHeight = NavigationCommon.GetNavGroundHeight(calcResultPosition.x, calcResultPosition.z);
                            if (calcGroundHeight != NavigationCommon.ERRORGROUNDHEIGHT)
                            {
                                mCharacterPositionSyncAgentRef.MasterRoot.position = calcResultPosition;
                                this.mPreValidWorldPosition = calcResultPosition;
                                this.mPreValidWorldPosition.y = calcGroundHeight;
                                Master.BattleEntityValidPosition = this.mPreValidWorldPosition;
                                Master.LastStandValidGroundHeight = calcGroundHeight;
                                // Setting a valid height here makes the check after the loop skip
                                // the snap-back. The root sits at the probed point, whose height
                                // comes from the previous valid position, while the stored valid
                                // position takes the new ground height.
                                currentGroundHeight = calcGroundHeight;
                                break;
                            }

                            // 反向左
                            helper.localEulerAngles = Vector3.zero;
                            helper.Rotate(0, -angle, 0, Space.Self);
                            calcResultPosition = helper.forward * moveRate + this.mPreValidWorldPosition;
                            calcGroundHeight = NavigationCommon.GetNavGroundHeight(calcResultPosition.x, calcResultPosition.z);
                            if (calcGroundHeight != NavigationCommon.ERRORGROUNDHEIGHT)
                            {
                                mCharacterPositionSyncAgentRef.MasterRoot.position = calcResultPosition;
                                this.mPreValidWorldPosition = calcResultPosition;
                                this.mPreValidWorldPosition.y = calcGroundHeight;
                                Master.BattleEntityValidPosition = this.mPreValidWorldPosition;
                                Master.LastStandValidGroundHeight = calcGroundHeight;
                                currentGroundHeight = calcGroundHeight;
                                break;
                            }
                        }

                        // No probe within 135° on either side reached valid ground, so the
                        // character stays at the last valid point.
                        if(currentGroundHeight == NavigationCommon.ERRORGROUNDHEIGHT)
                        {
                            mCharacterPositionSyncAgentRef.MasterRoot.position = this.mPreValidWorldPosition;
                        }                      
                    }
                    else
                    {
                        mCharacterPositionSyncAgentRef.MasterRoot.position = this.mPreValidWorldPosition;
                    }

                }
                else
                {
                    // Not moving but off the mesh: return to the last valid point.
                    mCharacterPositionSyncAgentRef.MasterRoot.position = this.mPreValidWorldPosition;
                }
            }
        }
        else
        {
            // Valid ground: the sampled point becomes the new fallback, at ground height.
            this.mPreValidWorldPosition = calcWorldPosition;
            this.mPreValidWorldPosition.y = currentGroundHeight;
            Master.LastStandValidGroundHeight = currentGroundHeight;
            Master.BattleEntityValidPosition = this.mPreValidWorldPosition;
            // While a knock action runs, the root's height is left to the knock motion; only the
            // bookkeeping is updated.
            if (!Master.KnockActionIsProcessing)
            {
                mCharacterPositionSyncAgentRef.MasterRoot.position = this.mPreValidWorldPosition;
            }


            // Push-apart runs only on frames that started on valid ground. Either pass may move
            // the root again after the snap above.
            if (Master.ExecAutoFreeSpaceAction)
            {
                AutoFreeSpaceProcess();
            }
            else
            {
                ForceFreeSpaceProcess();
            }
        }
    }

    // 强制根据配置来自动保持按家的自由空间，脱离战的时候，使用这一个
    private void ForceFreeSpaceProcess()
    {
        // 暂时只处理挑战模式下的位置挤压推开效果
        if (!cGameChiefDispatcher.IsChallengeMode)
        {
            return;
        }

        // 如果当前实体不是 跟随相机的时候，也不需要自动分开
        if (!cMainCameraManager.IsCameraFollower(Master))
        {
            return;
        }

        // 直接处理 除了自己以外的所有 敌对npc 或者 boss
        if (cCharacterManager.LocalEnemyBossList.Count == 0)
        {
            return;
        }

        // Only characters in the local enemy and boss list are candidates, and each must also be a
        // valid push target with a bound boss camera.
        List<iCharacterControllerBaseInterface> otherList = cCharacterManager.LocalEnemyBossList;

        float ownRadius = Master.CharacterRadius;
        Vector2 selfPos = Vector2.zero;
        selfPos.x = Master.RootPosition.x;
        selfPos.y = Master.RootPosition.z;

        bool pushedCharacterIsExist = false;

        Vector2 pushedPos = Vector2.zero;
        float pushedRadius = 0.0f;

        float minDistance = float.MaxValue;
        float minFactor = float.MaxValue;

        for (int i = 0, icount = otherList.Count; i < icount; i++)
        {
            iCharacterControllerBaseInterface otherEntity = otherList[i];
            if (Master.ID == otherEntity.ID)
            {
                continue;
            }
            // 只允许作为推挤的目标，才处理
            if (!otherEntity.ValidExecPushTarget)
            {
                continue;
            }
            // 为了减少运算，还需要要求对方存在绑定的boss
            if (!otherEntity.HasBindBossCamera)
            {
                continue;
            }

            float otherRadius = otherEntity.CharacterRadius;
            float radiusProduct = otherRadius * otherRadius;

            // 半径小的值
            float minRadius = Mathf.Min(otherRadius, ownRadius);
            float minRadiusProduct = minRadius * minRadius;

            Vector2 otherPos = Vector2.zero;
            otherPos.x = otherEntity.RootPosition.x; 
            otherPos.y = otherEntity.RootPosition.z;

            float tx = selfPos.x - otherPos.x;
            float ty = selfPos.y - otherPos.y;

            // 只有当前距离小于根据半径计算出来的距离，才处理推挤
            float distanceSquare = tx * tx + ty * ty;
            // Overlap uses the smaller of the two radii. With own radius 0.5 and other 1.0, a push
            // happens only when the centres are closer than 0.5, so this pass is stricter than the
            // automatic one.
            if (distanceSquare >= minRadiusProduct)
            {
                continue;
            }
           
            pushedCharacterIsExist = true;

            // 图的修正因子
            float refineFactor = distanceSquare / radiusProduct;
            if (refineFactor < minFactor)
            {
                minFactor = refineFactor;

                minDistance = distanceSquare;
                pushedPos = otherPos;
                pushedRadius = otherRadius;
            }          
        }

        if (!pushedCharacterIsExist)
        {
            return;
        }

        // Converts both values to a plain distance and a plain ratio: d² of 0.16 with radius 1.0
        // gives distance 0.4 and factor 0.4.
        minDistance = Mathf.Sqrt(minDistance);
        minFactor = Mathf.Sqrt(minFactor);

        // 根据半径的大小，产生影响移动距离的影响力大小
        float radiusDeltaFactor = ownRadius / pushedRadius;

        // 该factor的极限值 为  1.0f / MaxRadiusDeltaLerpFactor
        if (radiusDeltaFactor >= MaxRadiusDeltaLerpFactor)
        {
            return;
        }

        // 该值的极限是1.0f
        float radiusLerpFactor = (MaxRadiusDeltaLerpFactor - radiusDeltaFactor) / MaxRadiusDeltaLerpFactor;
        // Worked example: own radius 0.5, other 1.0, distance 0.4, HostSpeed 5, frame 0.02 s.
        // Radius factor is 0.5 and lerp factor 0.75, so moveDelta = 5×0.8×0.6×2×0.02×0.75 = 0.072.
        float moveDelta = Master.HostSpeed * MaxFreeSpacePushSpeedFactor * (1.0f - minFactor)  * MaxFreeSpacePushDistanceFactor * Time.smoothDeltaTime * radiusLerpFactor;

        // 不能推挤的超过对方的半径
        moveDelta = Mathf.Clamp(moveDelta, Master.HostSpeed * Time.smoothDeltaTime * 0.2f, float.MaxValue);
        // Caps the new gap at the other's radius. The example ends 0.472 from the other's centre;
        // no push places it farther than that radius.
        float newMinDistance = Mathf.Min(minDistance + moveDelta, pushedRadius);

        // If both centres coincide, normalized yields a zero vector and newPosition equals the
        // other's centre.
        Vector2 dir = (selfPos - pushedPos).normalized;
        Vector2 newPosition = pushedPos + (dir * newMinDistance);

        // 检查计算出来的位置是否在地面上
        float newHeight = NavigationCommon.GetNavGroundHeightWithGrid(newPosition.x, newPosition.y);
        // Uses the grid ground query. When the target point is off ground, nothing moves this
        // frame.
        if(newHeight != NavigationCommon.ERRORGROUNDHEIGHT)
        {
            mPreValidWorldPosition.x = newPosition.x;
            mPreValidWorldPosition.y = newHeight;
            mPreValidWorldPosition.z = newPosition.y;

            Master.LastStandValidGroundHeight = newHeight;
            Master.BattleEntityValidPosition = this.mPreValidWorldPosition;
            mCharacterPositionSyncAgentRef.MasterRoot.position = this.mPreValidWorldPosition;
        }
    }
    // 自动尝试保持单位的自由空间处理
    private void AutoFreeSpaceProcess()
    {
        float ownRadius = Master.CharacterRadius;
        // Needs at least one character besides this one.
        if (cCharacterManager.All.Count <= 1)
        {
            return;
        }

        // Every character is a candidate, not only enemies, and no camera binding is required.
        List<iCharacterControllerBaseInterface> otherList = cCharacterManager.All;

        Vector2 selfPos = Vector2.zero;
        selfPos.x = Master.RootPosition.x;
        selfPos.y = Master.RootPosition.z;

        bool pushedCharacterIsExist = false;

        Vector2 pushedPos = Vector2.zero;
        float pushedRadius = 0.0f;

        float minDistance = float.MaxValue;
        float minFactor = float.MaxValue;

        for (int i = 0, icount = otherList.Count; i < icount; i++)
        {
            iCharacterControllerBaseInterface otherEntity = otherList[i];
            if (Master.ID == otherEntity.ID)
            {
                continue;
            }
            // 只允许作为推挤的目标，才处理
            if (!otherEntity.ValidExecPushTarget)
            {
                continue;
            }

            float otherRadius = otherEntity.CharacterRadius;
            float radiusProduct = otherRadius * otherRadius;

            Vector2 otherPos = Vector2.zero;
            otherPos.x = otherEntity.RootPosition.x;
            otherPos.y = otherEntity.RootPosition.z;

            float tx = selfPos.x - otherPos.x;
            float ty = selfPos.y - otherPos.y;

            // 只有当前距离小于根据半径计算出来的距离，才处理推挤
            float distanceSquare = tx * tx + ty * ty;
            // Here the threshold is the other's full radius, so with own radius 0.5 and other 1.0
            // a push starts below distance 1.0.
            if (distanceSquare >= radiusProduct)
            {
                continue;
            }

            pushedCharacterIsExist = true;

            // 图的修正因子
            float refineFactor = distanceSquare / radiusProduct;
            if (refineFactor < minFactor)
            {
                minFactor = refineFactor;

                minDistance = distanceSquare;
                pushedPos = otherPos;
                pushedRadius = otherRadius;
            }

        }

        if (!pushedCharacterIsExist)
        {
            return;
        }

        minDistance = Mathf.Sqrt(minDistance);
        minFactor = Mathf.Sqrt(minFactor);

        // 根据半径的大小，产生影响移动距离的影响力大小
        float radiusDeltaFactor = ownRadius / pushedRadius;

        // 该factor的极限值 为  1.0f / MaxRadiusDeltaLerpFactor
        if (radiusDeltaFactor >= MaxRadiusDeltaLerpFactor)
        {
            return;
        }

        // 该值的极限是1.0f
        float radiusLerpFactor = (MaxRadiusDeltaLerpFactor - radiusDeltaFactor) / MaxRadiusDeltaLerpFactor;
        float moveDelta = Master.HostSpeed * MaxFreeSpacePushSpeedFactor  * (1.0f - minFactor) * MaxFreeSpacePushDistanceFactor  * Time.smoothDeltaTime * radiusLerpFactor;

        // 不能推挤的超过对方的半径
        moveDelta = Mathf.Clamp(moveDelta, Master.HostSpeed * Time.smoothDeltaTime * 0.2f, float.MaxValue);
        float newMinDistance = Mathf.Min(minDistance + moveDelta, pushedRadius);

        Vector2 dir = (selfPos - pushedPos).normalized;
        Vector2 newPosition = pushedPos + (dir * newMinDistance);

        // 检查计算出来的位置是否在地面上
        float newHeight = NavigationCommon.GetNavGroundHeightWithGrid(newPosition.x, newPosition.y);
        if(newHeight != NavigationCommon.ERRORGROUNDHEIGHT)
        {
            mPreValidWorldPosition.x = newPosition.x;
            mPreValidWorldPosition.y = newHeight;
            mPreValidWorldPosition.z = newPosition.y;

            Master.LastStandValidGroundHeight = newHeight;
            // Same movement math as the forced pass. This one records the ground height but leaves
            // Master.BattleEntityValidPosition unchanged.
            mCharacterPositionSyncAgentRef.MasterRoot.position = this.mPreValidWorldPosition;
        }
    }

    //--------------------------------------------------------------------------------------------
    // 作为一个虚函数，可以在LataUpate的时候 trigger 这个函数的运行
    public override void LateUpdate()
    {
        // Static entities get no correction or averaging, and neither do entities that are
        // inactive, dead, in BornState or in FreeMode.
        if(!mCharacterPositionSyncAgentRef.mIsMovable)
        {
            return;
        }

        if(!Master.IsActived || Master.IsDead || Master.BornState || Master.FreeMode)
        {
            return;
        }

        CalcNewPosition();

        // Write, then wrap. With 8 slots the index runs 0..7 and returns to 0 after slot 7, so the
        // oldest sample is the one replaced.
        mPositionList[mNextAveListIndex++] = Master.RootPosition;
        mNextAveListIndex = mNextAveListIndex < mPositionList.Length ? mNextAveListIndex : 0;

        mAvePosition = Vector3.zero;
        for (uint i = 0; i < mPositionList.Length; i++)
        {
            mAvePosition += mPositionList[i];
        }
        mAvePosition = mAvePosition / mPositionList.Length;
        Master.AveWorldPosition = mAvePosition;

        Vector3 rEuler = Master.Root.transform.eulerAngles;
        // eulerAngles reports 0–360, so any x tilt outside 0–5° is flattened to 0, including small
        // negative tilts read as, say, 350.
        if (rEuler.x > 5)
        {
            rEuler.x = 0;
            Master.Root.transform.eulerAngles = rEuler;
        }

        Master.SyncHeroPosition();
        // 确定是否需要把英雄位置的相关数据 进行一次同步, 静止状态下的英雄数据同步
        if (!Master.IsMove)
        {
            // While the character stands still, the cell position is resynced only on every fifth
            // frame.
            if (Time.frameCount % 5 == 0)
            {
                Master.SyncFutureSectionCellPosition(Master.RootPosition, false, false);
            }
        }
    }
}
