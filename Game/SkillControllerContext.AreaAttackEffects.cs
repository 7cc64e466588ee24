/*
 * Turns skill area attacks into delayed damage and spawns the skill's line and dynamic visual
 * effects, all gated on mSkillIsRunning. An area attack starts in AttackAllTargetInRound or
 * AttackAllTargetInRect. It picks a search by the master's camp, and the search fills the shared
 * RoundAttackTargetList field with pooled EnemyTargetData entries, one per hit collider. That list
 * is then handed to TimeDispatcher, and SendAllTargetMessageHandler later re-validates each entry,
 * calls AttackTargetEvent and returns the entries to the pool. The effect methods take pooled
 * instances from LineEffectManager or DynamicEffectManager, link them to character dummy objects
 * or positions, and record non-keepAlive instances in mOwnedNormalEffectObjects.
 */
using System;
using System.Collections.Generic;

using XLua;
using UnityEngine;
///事件对象缓存类
public partial class SkillControllerContext : iManagedObjectInterface
{
    #region API function
    /// <summary>
    /// 4.1攻击目标 -- (对于特效伤害)范围伤害
    /// </summary>
    /// <param name="_Pos">范围中心</param>
    /// <param name="_radius">范围半径</param>
    /// <param name="_useSkillEffectPar1">用技能效果参数 -- 作为范围半径</param>
    public void AttackAllTargetInRound(Vector2 _Pos, float _radius, bool _useSkillEffectPar1)
    {
        // Every public entry point in this class starts with this guard, so calls made after the
        // skill has stopped do nothing and effect methods return null.
        if (mSkillIsRunning == false)
            return;
        // When the flag is set, the configured effect parameter replaces the passed radius
        // entirely, so the caller's _radius value is ignored.
        if (_useSkillEffectPar1)
            _radius = Config.SkillPar_EffectPar1;

        // A zero or negative radius could not enclose anything, so no list is prepared and no
        // timer is scheduled.
        if (_radius <= 0)
            return;

        // A radius at least as large as the battle area's maximum length covers the whole field.
        // The geometric search is skipped and the work is handed to AttackAllEnemy.
        if (_radius >= NavigationCommon.BattleAreaMaxLenght)
        {
            AttackAllEnemy();
            return;
        }
        // The field is null right after a previous attack handed its list to the timer, so a fresh
        // list is made. Otherwise it still holds a list from an attack that gathered nothing, and
        // any leftover entries are returned to the pool before reuse.
        if (RoundAttackTargetList == null)
            RoundAttackTargetList = new List<EnemyTargetData>();
        else
        {
            if (RoundAttackTargetList.Count > 0)
            {
                for (int index = 0; index < RoundAttackTargetList.Count; ++index)
                {
                    SimpleObjectPoolManager.Instance.Discard<EnemyTargetData>(RoundAttackTargetList[index]);
                }
            }
            // Clear follows the Discard loop so the list never keeps references to entries that
            // already went back to the pool.
            RoundAttackTargetList.Clear();
        }

        // Player and hero masters search the enemy group, while enemy masters search the hero
        // camp. A master in any other camp matches neither branch, so nothing is gathered.
        if (MasterCamp == LocalEntityCamp.Camp_LocalPlayer || MasterCamp == LocalEntityCamp.Camp_LocalHero)
        {
            SeachedAllClosedDamageInLocalEnemyGroupByRound(_Pos, _radius, ref RoundAttackTargetList);
        }

        if (MasterCamp == LocalEntityCamp.Camp_LocalEnemy)
        {
            SeachedAllClosedDamageInLocalHeroCampByRound(_Pos, _radius, ref RoundAttackTargetList);
        }

        // When no target was found, the emptied list stays in RoundAttackTargetList and the next
        // area attack reuses it.
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            // Damage is not applied right away. It is dispatched through the timer, which is handed
            // this attack's own list, so another area attack made before it fires gathers into a
            // new list and leaves these targets alone.
            TimeDispatcher.Timer(SendAllTargetMessageHandler, new TimerEventObject { eventValue = RoundAttackTargetList }, 1u);
            RoundAttackTargetList = null;
        }
    }

    /// <summary>
    /// 4.2攻击目标 -- (对于特效伤害)矩形伤害
    /// </summary>
    /// <param name="_Center">矩形中心点 处于主角身体</param>
    /// <param name="_Lenght">矩形长度 沿着主角朝向</param>
    /// <param name="_Width">矩形宽度 于主角朝向垂直</param>
    /// <param name="_EulerY">弧度 和主角的朝向一致</param>
    /// <param name="_showDebug"></param>
    public void AttackAllTargetInRect(Vector3 _Center, float _Lenght, float _Width, float _EulerY, bool _showDebug = false)
    {
        // Rectangle attacks follow the same flow as the round one, but they have no
        // whole-battlefield shortcut and no config override for their size.
        if (mSkillIsRunning == false)
            return;
        // Both sides must be positive. For example, a width of 0 would make the rect degenerate,
        // so the call returns before touching the list.
        if (_Lenght <= 0 || _Width <= 0)
            return;
        // Leftover entries are pooled and the list is cleared in the same way as in the round
        // attack, so the reused list always starts empty.
        if (RoundAttackTargetList == null)
            RoundAttackTargetList = new List<EnemyTargetData>();
        else
        {
            if (RoundAttackTargetList.Count > 0)
            {
                for (int index = 0; index < RoundAttackTargetList.Count; ++index)
                {
                    SimpleObjectPoolManager.Instance.Discard<EnemyTargetData>(RoundAttackTargetList[index]);
                }
            }
            RoundAttackTargetList.Clear();
        }

        // The camp selects which rect search runs, matching the camp split used by
        // AttackAllTargetInRound.
        if (MasterCamp == LocalEntityCamp.Camp_LocalPlayer || MasterCamp == LocalEntityCamp.Camp_LocalHero)
        {
            SeachedAllClosedDamageInLocalEnemyGroupByRect(_Center, _Lenght, _Width, _EulerY, ref RoundAttackTargetList);
        }

        if (MasterCamp == LocalEntityCamp.Camp_LocalEnemy)
        {
            SeachedAllClosedDamageInLocalHeroCampGroupByRect(_Center, _Lenght, _Width, _EulerY, ref RoundAttackTargetList);
        }

        // As in the round attack, the list is only handed off and the field nulled when at least
        // one target was gathered.
        if (RoundAttackTargetList != null && RoundAttackTargetList.Count > 0)
        {
            // Damage is not applied right away. It is dispatched through the timer, which is handed
            // this attack's own list, so another area attack made before it fires gathers into a
            // new list and leaves these targets alone.
            TimeDispatcher.Timer(SendAllTargetMessageHandler, new TimerEventObject { eventValue = RoundAttackTargetList }, 1u);
            RoundAttackTargetList = null;
        }
    }
    
    #endregion

    #region private logic
    /// <summary>
    /// Runs later through the timer, so each target is checked again: it may have died, become
    /// invalid or lost its collider since it was gathered. Each area attack hands its own list to
    /// its timer, and that list's entries go back to the pool here once read.
    /// </summary>
    private void SendAllTargetMessageHandler(float time, TimerEventObject _timerEvent)
    {
        // The timer event carries the list object that was handed off when the attack was made,
        // not the current RoundAttackTargetList field.
        List<EnemyTargetData> _targetList = (List<EnemyTargetData>)_timerEvent.eventValue;
        // If the skill has stopped before the timer fires, no damage is sent, but the loop after
        // this block still returns every entry to the pool.
        if (mSkillIsRunning && _targetList.Count > 0)
        {
            for (int index = 0; index < _targetList.Count;++index )
            {
                //再次验证技能的安全性
                if (_targetList[index].TargetValid == false)
                    continue;
                // The character is looked up again by the stored ID against the attacker, because
                // the gathered snapshot may be stale by the time the timer fires.
                if (cCharacterManager.SkillValidCharacter(mAttackerRef, _targetList[index].ID
                   ,true) == false )
                    continue;
                // The collider reference is checked last because AttackTargetEvent is given the
                // collider itself.
                if (_targetList[index].Agent.mColliderRef == null)
                    continue;
                
                // A character with several colliders in the list receives one AttackTargetEvent
                // per collider entry, so multi-collider characters can take repeated hits from one
                // area attack.
                AttackTargetEvent(_targetList[index].Agent.mColliderRef, 0);
            }
        }
        // This loop runs whether or not damage was sent, so each pooled entry is returned exactly
        // once, here.
        for (int index = 0; index < _targetList.Count; ++index)
        {
            SimpleObjectPoolManager.Instance.Discard<EnemyTargetData>(_targetList[index]);
        }
    }

    /// <summary>
    /// Reports to the skill state machine that nothing was hit by sending the NoneTargetHited
    /// event.
    /// </summary>
    private void SkillNoneAttackTarget()
    {
        SendSkillFsmEvent(FSM_Skill_Event_Name.SkillEvent_NoneTargetHited);
    }

    #region 范围伤害

    /// <summary>
    /// 英雄阵营伤害矩形范围内所有敌人 --- 注意： 按照碰撞体数量作为技能效果次数添加目标伤害列表
    /// </summary>
    /// <param name="_Center">矩形中心点 处于主角身体</param>
    /// <param name="_Lenght">矩形长度 沿着主角朝向</param>
    /// <param name="_Width">矩形宽度 于主角朝向垂直</param>
    /// <param name="_EulerY">弧度 和主角的朝向一致</param>
    /// <param name="_touchedTarget">触碰到的目标</param>
    private void SeachedAllClosedDamageInLocalHeroCampGroupByRect(Vector3 _Center, float _Lenght, float _Width, float _EulerY, ref List<EnemyTargetData> _touchedTarget)
    {
        // A null list means there is nowhere to store results; the callers always pass a non-null
        // list.
        if (_touchedTarget == null)
            return;
        List<iCharacterControllerBaseInterface> AllCharacters = cCharacterManager.BattleAll;
        if (AllCharacters.Count > 0)
        {
            // The rectangle is built in the helper's local space, centred on the origin. Width
            // spans local x and length spans local z, which is later compared against the rect's y
            // bounds. For example, width 4 and length 6 give x in [-2, 2] and z in [-3, 3].
            var rect = Rect.MinMaxRect(-_Width / 2,-_Lenght / 2,_Width / 2,_Lenght / 2);
            // A pooled helper GameObject is borrowed only to turn world positions into
            // rectangle-local ones, and it is returned when the scan ends.
            GameObject curCharacterDummyRoot = CommonHelperObjectManager.Instance.GetInstance();
            curCharacterDummyRoot.transform.position = _Center;
            curCharacterDummyRoot.transform.localScale = Vector3.one;
            // Scale is forced to one so that local distances equal world distances, and the yaw
            // rotates the rect to face the given direction. These are set on every call because
            // the helper is a pooled object.
            curCharacterDummyRoot.transform.localEulerAngles = new Vector3(0f, _EulerY, 0f);
            for (int charIndex = 0; charIndex < AllCharacters.Count; ++charIndex)
            {
                iCharacterController_Damaged_Interface damagedInterface = AllCharacters[charIndex] as iCharacterController_Damaged_Interface;
                //有效性判断
                if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, damagedInterface, LocalEntityCamp.Camp_LocalHero, true, true) && damagedInterface.mHitedAgentComponents.Count > 0)
                {
                    
                    // Every collider agent is tested on its own, so one character can add several
                    // entries, as the summary above states.
                    for (int index = 0; index < damagedInterface.mHitedAgentComponents.Count;++index )
                    {
                        HitedAgent curAgent = damagedInterface.mHitedAgentComponents[index];
                        if(curAgent.mColliderRef== null)
                            continue;
                        Vector3 localPos = curAgent.transform.position;
                        // InverseTransformPoint turns the collider's world position into the
                        // helper's frame. For example, a collider 2.5 units ahead and 1 unit to
                        // the side lands at roughly (1, y, 2.5), which is inside the 4 by 6 rect.
                        Vector3 relativePos = curCharacterDummyRoot.transform.InverseTransformPoint(localPos);
                        
                        // The bounds are inclusive on all four edges, and height is ignored
                        // because only the local x and z are compared.
                        if (rect.xMin <= relativePos.x && relativePos.x <= rect.xMax
                            && rect.yMin <= relativePos.z && relativePos.z <= rect.yMax)
                        {
                            // Entries come from the object pool. They go back either in
                            // SendAllTargetMessageHandler or in the clearing step of the next area
                            // attack.
                            EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                            temp.ID = damagedInterface.ID;
                            temp.Agent = curAgent;
                            _touchedTarget.Add(temp);
                        }
                    }
                }
            }
            // The helper is returned only when the character list was non-empty, because that is
            // the only case in which it was borrowed.
            CommonHelperObjectManager.Instance.Discard(curCharacterDummyRoot);
        }
    }
    /// <summary>
    /// 英雄阵营伤害目标圆圈范围内所有敌人 --- 注意： 按照碰撞体数量作为技能效果次数添加目标伤害列表 -- 玩家可以是多重碰撞体，因此需要对碰撞体位置进行进一步处理
    /// </summary>
    /// <param name="_Pos">范围中心</param>
    /// <param name="_radius">范围半径</param>
    /// <param name="_touchedTarget">被影响的目标</param>
    void SeachedAllClosedDamageInLocalHeroCampByRound(Vector2 _Pos, float _radius, ref List<EnemyTargetData> _touchedTarget)
    {
        // Round searches work on the ground plane: the Vector2 centre's x and y stand for world x
        // and z.
        if (_touchedTarget == null)
            return;
        List<iCharacterControllerBaseInterface> AllCharacters = cCharacterManager.BattleAll;
        if (AllCharacters.Count > 0)
        {
            // The centre is also rebuilt as a Vector3 with y zero for the collider overlap test
            // further down.
            Vector3 TempPos = Vector3.zero;
            TempPos.x = _Pos.x;
            TempPos.z = _Pos.y;
            for (int index = 0; index < AllCharacters.Count; ++index)
            {
                iCharacterController_Damaged_Interface damagedInterface = AllCharacters[index] as iCharacterController_Damaged_Interface;
                //有效性判断
                if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, damagedInterface, LocalEntityCamp.Camp_LocalHero, true, true) && damagedInterface.mHitedAgentComponents.Count > 0)
                {
                    //粗略计算距离
                    Vector2 CurPos = Vector2.zero;
                    CurPos.x = damagedInterface.RootPosition.x;
                    CurPos.y = damagedInterface.RootPosition.z;
                    // This coarse check runs first and widens the radius by the character's own
                    // radius. A character whose root lies slightly outside the circle but whose
                    // body reaches into it still goes on to the per-collider checks.
                    if (ArpgAUX.PositionDistanceIsLess(_Pos, CurPos, _radius + damagedInterface.CharacterRadius))
                    {
                        //无刚体
                        if (damagedInterface.mHitedAgentComponents.Count == 1)
                        {
                            // A character with a single collider is added as soon as the coarse
                            // check passes, with no further per-collider distance test.
                            if(damagedInterface.mHitedAgentComponents[0].mColliderRef!= null)
                            {
                                EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                temp.ID = damagedInterface.ID;
                                temp.Agent = damagedInterface.mHitedAgentComponents[0];
                                _touchedTarget.Add(temp);
                            }
                        }//多刚体
                        else {
                            // For characters with several colliders, the loop tracks the nearest
                            // collider and whether any collider has qualified so far.
                            float minDistance = float.MaxValue;
                            // The squared radius is compared with Distance2. For example, a radius
                            // of 3 gives 9, so a collider at a Distance2 of 8 qualifies.
                            float maxRadius = _radius*_radius;
                            HitedAgent smallDisAgent = null;
                            bool isInMaxRadius = false;
                            for (int agentIndex = 0; agentIndex < damagedInterface.mHitedAgentComponents.Count; ++agentIndex)
                            {
                                HitedAgent curHitedAgent = damagedInterface.mHitedAgentComponents[agentIndex];
                                // Colliderless agents are skipped before the distance math, so
                                // they can never become the nearest-collider fallback.
                                if (curHitedAgent.mColliderRef == null)
                                    continue;
                                Vector3 curColliderPosition = curHitedAgent.transform.position;
                                Vector2 curColliderCirclePos ;
                                curColliderCirclePos.x = curColliderPosition.x;curColliderCirclePos.y = curColliderPosition.z;
                                float curDistance = UnityAssisstant.Distance2(curColliderCirclePos, _Pos);
                                // The nearest collider is recorded whether or not it qualifies,
                                // because it feeds the fallback below.
                                if(curDistance < minDistance)
                                {
                                    smallDisAgent = curHitedAgent;
                                    minDistance = curDistance;
                                }
                                // This first tier accepts colliders whose centre lies inside the
                                // circle.
                                if(curDistance < maxRadius)
                                {
                                    EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                    temp.ID = damagedInterface.ID;
                                    temp.Agent = curHitedAgent;
                                    _touchedTarget.Add(temp);
                                    isInMaxRadius = true;
                                }
                                //部分碰撞也算？，会伤害更加全面
                                else if(curHitedAgent.mColliderRef != null && ArpgAUX.ColliderTouched2DCircle(TempPos, _radius,curHitedAgent.mColliderRef))
                                {
                                    // This second tier accepts colliders whose centre is outside
                                    // the circle but whose shape still overlaps it, as judged by
                                    // ColliderTouched2DCircle on the ground plane.
                                    EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                    temp.ID = damagedInterface.ID;
                                    temp.Agent = curHitedAgent;
                                    _touchedTarget.Add(temp);
                                    isInMaxRadius = true;
                                }
                            }
                            //至少一个受到伤害
                            if(isInMaxRadius == false && smallDisAgent != null)
                            {
                                // Fallback: the character passed the coarse check, but none of its
                                // colliders qualified. Its nearest collider is still added, so the
                                // character takes at least one hit.
                                EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                // Here the ID comes from the agent's Owner, while the other
                                // branches use damagedInterface.ID.
                                temp.ID = smallDisAgent.Owner.ID;
                                temp.Agent = smallDisAgent;
                                _touchedTarget.Add(temp);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 英雄阵营伤害全部目标敌人 --- 注意： 按照碰撞体数量作为技能效果次数添加目标伤害列表
    /// </summary>
    /// <param name="_touchedTarget">目标</param>
    private void SeachedAllDamageInLocalHeroCamp(ref List<EnemyTargetData> _touchedTarget)
    {
        // This variant gathers every valid target in the hero camp regardless of distance.
        if (_touchedTarget == null)
            return;
        List<iCharacterControllerBaseInterface> AllCharacters = cCharacterManager.BattleAll;
        if (AllCharacters.Count > 0)
        {
            for (int index = 0; index < AllCharacters.Count; ++index)
            {
                iCharacterController_Damaged_Interface damagedInterface = AllCharacters[index] as iCharacterController_Damaged_Interface;
                //有效性判断
                if (

                    GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, damagedInterface, LocalEntityCamp.Camp_LocalHero, true, true)
                    && damagedInterface.mHitedAgentComponents.Count > 0)
                {
                    // Only the first collider agent is used, so each character gets at most one
                    // entry here, unlike the per-collider rect and round searches. If that first
                    // collider is missing, the character is skipped.
                    if(damagedInterface.mHitedAgentComponents[0].mColliderRef!= null)
                    {
                        EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                        temp.ID = damagedInterface.ID;
                        temp.Agent = damagedInterface.mHitedAgentComponents[0];
                        _touchedTarget.Add(temp);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 英雄阵营伤害矩形范围内所有敌人
    /// </summary>
    /// <param name="_Center">矩形中心点 处于主角身体</param>
    /// <param name="_Lenght">矩形长度 沿着主角朝向</param>
    /// <param name="_Width">矩形宽度 于主角朝向垂直</param>
    /// <param name="_EulerY">弧度 和主角的朝向一致</param>
    /// <param name="_touchedTarget">触碰到的目标</param>
    private void SeachedAllClosedDamageInLocalEnemyGroupByRect(Vector3 _Center, float _Lenght, float _Width, float _EulerY, ref List<EnemyTargetData> _touchedTarget)
    {
        // This search mirrors the hero-camp rect search, but it validates units against
        // Camp_LocalEnemy.
        if (_touchedTarget == null)
            return;
        List<iCharacterControllerBaseInterface> AllCharacters = cCharacterManager.BattleAll;
        if (AllCharacters.Count > 0)
        {
            // The local rect is built the same way: width on local x and length on local z,
            // centred on _Center.
            var rect = Rect.MinMaxRect(-_Width / 2, -_Lenght / 2, _Width / 2, _Lenght / 2);
            GameObject curCharacterDummyRoot = CommonHelperObjectManager.Instance.GetInstance();
            curCharacterDummyRoot.transform.position = _Center;
            curCharacterDummyRoot.transform.localScale = Vector3.one;
            curCharacterDummyRoot.transform.localEulerAngles = new Vector3(0f, _EulerY, 0f);
            for (int charIndex = 0; charIndex < AllCharacters.Count; ++charIndex)
            {
                iCharacterController_Damaged_Interface damagedInterface = AllCharacters[charIndex] as iCharacterController_Damaged_Interface;
                //有效性判断
                if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, damagedInterface, LocalEntityCamp.Camp_LocalEnemy, true, true) && damagedInterface.mHitedAgentComponents.Count > 0)
                {

                    for (int index = 0; index < damagedInterface.mHitedAgentComponents.Count; ++index)
                    {
                        HitedAgent curAgent = damagedInterface.mHitedAgentComponents[index];
                        if (curAgent.mColliderRef == null)
                            continue;
                        Vector3 localPos = curAgent.transform.position;
                        // The point is converted into the helper's rotated, unit-scale frame
                        // before the inclusive bounds test below.
                        Vector3 relativePos = curCharacterDummyRoot.transform.InverseTransformPoint(localPos);

                        if (rect.xMin <= relativePos.x && relativePos.x <= rect.xMax
                            && rect.yMin <= relativePos.z && relativePos.z <= rect.yMax)
                        {
                            EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                            temp.ID = damagedInterface.ID;
                            temp.Agent = curAgent;
                            _touchedTarget.Add(temp);
                        }
                    }
                }
            }
            // The helper goes back to its pool only after every character has been tested against
            // it.
            CommonHelperObjectManager.Instance.Discard(curCharacterDummyRoot);
        }
    }
    /// <summary>
    /// 英雄伤害范围内所有敌人
    /// </summary>
    /// <param name="_Pos">范围中心</param>
    /// <param name="_radius">范围半径</param>
    /// <param name="_touchedTarget"></param>
    private void SeachedAllClosedDamageInLocalEnemyGroupByRound(Vector2 _Pos, float _radius, ref List<EnemyTargetData> _touchedTarget)
    {
        // This search mirrors the hero-camp round search, but it validates units against
        // Camp_LocalEnemy.
        if (_touchedTarget == null)
            return;
        List<iCharacterControllerBaseInterface> AllCharacters = cCharacterManager.BattleAll;
        if (AllCharacters.Count > 0)
        {
            Vector3 TempPos = Vector3.zero;
            TempPos.x = _Pos.x;
            TempPos.z = _Pos.y;
            for (int index = 0; index < AllCharacters.Count; ++index)
            {
                iCharacterController_Damaged_Interface damagedInterface = AllCharacters[index] as iCharacterController_Damaged_Interface;
                //有效性判断
                if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, damagedInterface, LocalEntityCamp.Camp_LocalEnemy, true, true) && damagedInterface.mHitedAgentComponents.Count > 0)
                {
                    //粗略计算距离
                    Vector2 CurPos = Vector2.zero;
                    CurPos.x = damagedInterface.RootPosition.x;
                    CurPos.y = damagedInterface.RootPosition.z;
                    // The coarse root-distance check is widened by CharacterRadius, so large
                    // characters are not skipped before their colliders are examined.
                    if (ArpgAUX.PositionDistanceIsLess(_Pos, CurPos, _radius + damagedInterface.CharacterRadius))
                    {
                        //无刚体
                        if (damagedInterface.mHitedAgentComponents.Count == 1)
                        {
                            if (damagedInterface.mHitedAgentComponents[0].mColliderRef != null)
                            {
                                EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                temp.ID = damagedInterface.ID;
                                temp.Agent = damagedInterface.mHitedAgentComponents[0];
                                _touchedTarget.Add(temp);
                            }
                        }//多刚体
                        else
                        {
                            // For multi-collider characters, the same three tiers apply: centre
                            // inside the circle, collider overlap, then the nearest-collider
                            // fallback.
                            float minDistance = float.MaxValue;
                            float maxRadius = _radius * _radius;
                            HitedAgent smallDisAgent = null;
                            bool isInMaxRadius = false;
                            for (int agentIndex = 0; agentIndex < damagedInterface.mHitedAgentComponents.Count; ++agentIndex)
                            {
                                HitedAgent curHitedAgent = damagedInterface.mHitedAgentComponents[agentIndex];
                                if (curHitedAgent.mColliderRef == null)
                                    continue;
                                Vector3 curColliderPosition = curHitedAgent.transform.position;
                                Vector2 curColliderCirclePos;
                                curColliderCirclePos.x = curColliderPosition.x; curColliderCirclePos.y = curColliderPosition.z;
                                float curDistance = UnityAssisstant.Distance2(curColliderCirclePos, _Pos);
                                if (curDistance < minDistance)
                                {
                                    smallDisAgent = curHitedAgent;
                                    minDistance = curDistance;
                                }
                                // A collider is accepted when its Distance2 to the centre is below
                                // the squared radius. For example, a radius of 2 gives 4, so a
                                // Distance2 of 3.9 passes and 4 does not.
                                if (curDistance < maxRadius)
                                {
                                    EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                    temp.ID = damagedInterface.ID;
                                    temp.Agent = curHitedAgent;
                                    _touchedTarget.Add(temp);
                                    isInMaxRadius = true;
                                }
                                //部分碰撞也算？，会伤害更加全面
                                else if (curHitedAgent.mColliderRef != null && ArpgAUX.ColliderTouched2DCircle(TempPos, _radius, curHitedAgent.mColliderRef))
                                {
                                    EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                    temp.ID = damagedInterface.ID;
                                    temp.Agent = curHitedAgent;
                                    _touchedTarget.Add(temp);
                                    isInMaxRadius = true;
                                }
                            }
                            //至少一个受到伤害
                            if (isInMaxRadius == false && smallDisAgent != null)
                            {
                                // This runs only when no collider of the character qualified,
                                // which keeps the at-least-one-hit behaviour for characters that
                                // pass the coarse check.
                                EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                                temp.ID = smallDisAgent.Owner.ID;
                                temp.Agent = smallDisAgent;
                                _touchedTarget.Add(temp);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 英雄伤害完全敌人
    /// </summary>
    /// <param name="_touchedTarget"></param>
    private void SeachedAllDamageInLocalEnemyGroup(ref List<EnemyTargetData> _touchedTarget)
    {
        // Gathers every valid enemy-group target, one entry per character, using only its first
        // collider agent.
        if (_touchedTarget == null)
            return;
        List<iCharacterControllerBaseInterface> AllCharacters = cCharacterManager.BattleAll;
        if (AllCharacters.Count > 0)
        {
            for (int index = 0; index < AllCharacters.Count; ++index)
            {
                iCharacterController_Damaged_Interface damagedInterface = AllCharacters[index] as iCharacterController_Damaged_Interface;
                //有效性判断
                if (GameWorld.CheckValidGameUnit(mAttackerRef.BattleCamp, damagedInterface, LocalEntityCamp.Camp_LocalEnemy, true, true) && damagedInterface.mHitedAgentComponents.Count > 0)
                {
                    // Characters whose first agent lacks a collider are left out entirely, even if
                    // later agents have one.
                    if(damagedInterface.mHitedAgentComponents[0].mColliderRef!= null)
                    {
                        EnemyTargetData temp = SimpleObjectPoolManager.Instance.GetObject<EnemyTargetData>();
                        temp.ID = damagedInterface.ID;
                        temp.Agent = damagedInterface.mHitedAgentComponents[0];
                        _touchedTarget.Add(temp);
                    }
                }
            }
        }
    }
    #endregion
    #endregion

    #region LineEffectObject

    /// <summary>
    /// 5.2设置本技能控制器管理的线性特效对象角的位置 -- (Gizmos)
    /// </summary>
    /// <param name="_lineEffect">线性特效对象</param>
    /// <param name="_StartPosition">开始位置</param>
    /// <param name="_EndPosition">结束位置</param>
    public void SetLineEffectPosition(GameObject _lineEffect, Vector3 _StartPosition, Vector3 _EndPosition)
    {
        // The line effect is expected to carry a LineEffectInstanceController; without one, the
        // call returns quietly.
        if (mSkillIsRunning == false)
            return;
        if (_lineEffect == null)
            return;
        LineEffectInstanceController lineEffectTemp = _lineEffect.GetComponent<LineEffectInstanceController>();
        if (lineEffectTemp == null)
            return;
        // The start point is set before the end point; both are world positions and are applied
        // directly to the controller.
        lineEffectTemp.SetStartPos(_StartPosition);
        lineEffectTemp.SetEndPos(_EndPosition);
    }

    /// <summary>
    /// 5.3创建长度指定的线性特效对象   --- 技能主控制器之后绑定和检测
    /// 特效系统对象 -- --- 
    /// </summary>
    public GameObject PlayLineEffectOnce(Vector3 _effectStartPos, Vector3 _effectEndPos, string _effectName, float _effectTimeLenght, bool keepAlive)
    {
        // Returns null when the skill is not running or the pool cannot supply the named effect,
        // so callers must null-check the returned object.
        if (mSkillIsRunning == false)
            return null;
        // The instance is taken from LineEffectManager under this skill's SkillEffectObjectType.
        LineEffectInstanceController tempLine = LineEffectManager.Instance.GetObject(_effectName
            , SkillEffectObjectType);
        if (tempLine == null)
            return null;
        //设置位置---从最小变到最初长度 --- 最初时间就够大
        tempLine.SetStartPos(_effectStartPos);
        // Endpoints are set before activation, so the effect appears already spanning the
        // requested line.
        tempLine.SetEndPos(_effectEndPos);
        tempLine.gameObject.SetActive(true);
        // A negative time becomes 1 second, while 0 is passed through unchanged. For example, -2
        // plays for 1 and 0 plays for 0.
        _effectTimeLenght = (_effectTimeLenght >= 0f) ? _effectTimeLenght : 1f;
        var uniqueID = tempLine.PlayEffectOnce(_effectTimeLenght);
        // Without keepAlive, the instance's UniqueID is recorded in mOwnedNormalEffectObjects, so
        // the effect is treated as belonging to this skill rather than outliving it.
        if (keepAlive == false)
            mOwnedNormalEffectObjects.Add(tempLine.UniqueID);
        return tempLine.gameObject;
    }
    /// <summary>
    /// 将行为特效两端挂载到挂点上
    /// </summary>
    /// <param name="_lineEffectObject">线性特效对象 -- 起始点为箭头</param>
    /// <param name="attackerDummyname">发起人 -- 挂载到起始点</param>
    /// <param name="targetCharacterID">目标角色ID -- 挂载到终点</param>
    /// <param name="targetDummyName">目标角色的虚拟对象</param>
    public void LinkDummyObjectWithAttackerAndCharacter(GameObject _lineEffectObject, string attackerDummyname
                    , string targetCharacterID, string targetDummyName)
    {
        // This only re-links an existing line effect. It does not start playback, assign a
        // duration or register ownership.
        if (mSkillIsRunning == false)
            return;
        if (_lineEffectObject == null)
            return;
        LineEffectInstanceController lineEffectTemp = _lineEffectObject.GetComponent<LineEffectInstanceController>();
        if (lineEffectTemp == null)
            return;
        // The string ID is converted to the numeric ID and looked up in every group. An unknown
        // target stops the call before anything is changed.
        iCharacterControllerBaseInterface targetIntfTemp = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (targetIntfTemp == null)
            return;
        // Dummy objects are fetched by name on both sides: the target's dummy becomes the end node
        // and the attacker's dummy the start node.
        GameObject targetDummyObject = targetIntfTemp.GetDummyObject(targetDummyName);
        GameObject selfDummyObject = mAttackerRef.GetDummyObject(attackerDummyname);
        // The object is activated before linking, so the linked nodes follow visible geometry.
        lineEffectTemp.gameObject.SetActive(true);
        NodeLinkManager.LinkObject(selfDummyObject, lineEffectTemp.StartNode);
        NodeLinkManager.LinkObject(targetDummyObject, lineEffectTemp.EndNode);
        // StartStick is called here with an argument of 1, while the Play methods call it with no
        // argument.
        lineEffectTemp.StartStick(1);
    }


    /// <summary>
    /// 执行行为特效---线性 ---每轮攻击播放一次
    /// prepareTime: 准备时间
    /// StartTime: 开始时间
    /// sustainTime: 持续时间
    /// EndTime: 结束时间
    /// </summary>
    /// <param name="_effectName">特效名称</param>
    /// <param name="_dummyObject">发起的虚拟对象</param>
    /// <param name="targetCharacterID">受害者ID</param>
    /// <param name="targetDummyName">受害者挂载点名称</param>
    /// <param name="_effectTimeLenght">特效播放时间，小于0时按1s播放</param>
    /// <param name="keepAlive">特效是否保持运行状态，还是随该技能一起消失，false表示随该技能一起消失</param>
    /// <returns></returns>
    public GameObject PlayLineEffectOnceWithLinkDummyObjectToCharacter(string _effectName
          , GameObject _dummyObject, string targetCharacterID, string targetDummyName
          , float _effectTimeLenght, bool keepAlive)
    {
        // The start anchor is a GameObject supplied by the caller rather than a named dummy of the
        // attacker.
        if (mSkillIsRunning == false)
            return null;
        if (_dummyObject == null)
            return null;
        // The target must resolve through the string-to-numeric ID conversion; otherwise no effect
        // is taken from the pool.
        iCharacterControllerBaseInterface targetIntfTemp = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (targetIntfTemp == null)
            return null;
        GameObject targetDummyObject = targetIntfTemp.GetDummyObject(targetDummyName);

        LineEffectInstanceController tempLine = LineEffectManager.Instance.GetObject(_effectName
            , SkillEffectObjectType);
        if (tempLine == null)
            return null;
        // The same duration rule as PlayLineEffectOnce applies: negative becomes 1 second and zero
        // is kept.
        _effectTimeLenght = (_effectTimeLenght >= 0f) ? _effectTimeLenght : 1f;
        tempLine.gameObject.SetActive(true);
        var uniqueID = tempLine.PlayEffectOnce(_effectTimeLenght);
        // Ownership is registered right after playback starts and before linking, so the instance
        // is tracked even though linking happens afterwards.
        if (keepAlive == false)
            mOwnedNormalEffectObjects.Add(tempLine.UniqueID);
        //设置发生者虚拟对象
        NodeLinkManager.LinkObject(_dummyObject, tempLine.StartNode);

        //设置受害者虚拟对象
        NodeLinkManager.LinkObject(targetDummyObject, tempLine.EndNode);
        // Linking the nodes and then calling StartStick keeps the line attached to both anchors as
        // they move.
        tempLine.StartStick();
        return tempLine.gameObject;
    }
    /// <summary>
    /// 执行行为特效---线性 ---每轮攻击播放一次
    /// prepareTime: 准备时间
    /// StartTime: 开始时间
    /// sustainTime: 持续时间
    /// EndTime: 结束时间
    /// </summary>
    /// <param name="_effectName">特效名称</param>
    /// <param name="attackerDummyname">发起者挂载点名称</param>
    /// <param name="targetCharacterID">受害者ID</param>
    /// <param name="targetDummyName">受害者挂载点名称</param>
    /// <param name="_effectTimeLenght">特效播放时间，小于0时按1s播放</param>
    /// <param name="keepAlive">特效是否保持运行状态，还是随该技能一起消失，false表示随该技能一起消失</param>
    /// <returns></returns>
    public GameObject PlayLineEffectOnceWithLinkAttackerAndCharacter(string _effectName
         , string attackerDummyname
          , string targetCharacterID, string targetDummyName
          , float _effectTimeLenght, bool keepAlive)
    {
        // Unlike the dummy-object variant, the start anchor here is resolved by name from the
        // attacker through mAttackerRef.
        if (mSkillIsRunning == false)
            return null;
        iCharacterControllerBaseInterface targetIntfTemp = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (targetIntfTemp == null)
            return null;
        GameObject targetDummyObject = targetIntfTemp.GetDummyObject(targetDummyName);
        // Both dummies are resolved before an effect is taken from the pool, so a missing target
        // never consumes a pooled instance.
        GameObject selfDummyObject = mAttackerRef.GetDummyObject(attackerDummyname);
        LineEffectInstanceController tempLine = LineEffectManager.Instance.GetObject(_effectName
            , SkillEffectObjectType);
        if (tempLine == null)
            return null;
        _effectTimeLenght = (_effectTimeLenght >= 0f) ? _effectTimeLenght : 1f;
        tempLine.gameObject.SetActive(true);
        var uniqueID = tempLine.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
            mOwnedNormalEffectObjects.Add(tempLine.UniqueID);
        //设置发生者虚拟对象
        NodeLinkManager.LinkObject(selfDummyObject, tempLine.StartNode);

        //设置受害者虚拟对象
        NodeLinkManager.LinkObject(targetDummyObject, tempLine.EndNode);
        // Links from the attacker's named dummy to the target's named dummy, then starts sticking,
        // as in the other linked variants.
        tempLine.StartStick();
        return tempLine.gameObject;
    }

    /// <summary>
    /// 执行行为特效---线性 ---每轮攻击播放一次
    /// prepareTime: 准备时间
    /// StartTime: 开始时间
    /// sustainTime: 持续时间
    /// EndTime: 结束时间
    /// </summary>
    /// <param name="_effectName">特效名称</param>
    /// <param name="shooterCharacterID">射击者ID</param>
    /// <param name="shooterDummyname">射击者挂载点名称</param>
    /// <param name="targetCharacterID">受害者ID</param>
    /// <param name="targetDummyName">受害者挂载点名称</param>
    /// <param name="_effectTimeLenght">特效播放时间，小于0时按1s播放</param>
    /// <param name="keepAlive">特效是否保持运行状态，还是随该技能一起消失，false表示随该技能一起消失</param>
    /// <returns></returns>
    public GameObject PlayLineEffectOnceWithLinkOtherCharacters(string _effectName
        , string shooterCharacterID, string shooterDummyname
        , string targetCharacterID, string targetDummyName
        , float _effectTimeLenght, bool keepAlive)
    {
        // This variant links two arbitrary characters, neither of which has to be the attacker.
        if (mSkillIsRunning == false)
            return null;
        // The IDs are compared as strings. Equal IDs are refused with an error log that names the
        // skill template, the primary controller prefab and the current real time.
        if (shooterCharacterID == targetCharacterID)
        {
            HayUtil.Debug.LogError("<<|Skill执行出现错误|>> --  < 发射者和目标ID相同，不能执行本方法 >"
                   + "<SKILL ID : " + mSkillTemplateID + "|主控名称 :"
                   + mSkillPrimaryControllerPrefabName + "><时间点 : "
                   + Time.realtimeSinceStartup + ">");
            return null;
        }
        // The shooter and the target are each looked up by converting the string ID to the numeric
        // ID; if either is missing, the method returns null.
        iCharacterControllerBaseInterface charInterfaceTemp = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(shooterCharacterID));
        if (charInterfaceTemp == null)
            return null;
        iCharacterControllerBaseInterface targetIntfTemp = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(targetCharacterID));
        if (targetIntfTemp == null)
            return null;
        // Both dummies come from the resolved characters, not from mAttackerRef.
        GameObject targetDummyObject = targetIntfTemp.GetDummyObject(targetDummyName);
        GameObject shooterDummyObject = charInterfaceTemp.GetDummyObject(shooterDummyname);
        LineEffectInstanceController tempLine = LineEffectManager.Instance.GetObject(_effectName
            , SkillEffectObjectType);
        if (tempLine == null)
            return null;
        // A negative duration again becomes 1 second before playback.
        _effectTimeLenght = (_effectTimeLenght >= 0f) ? _effectTimeLenght : 1f;
        tempLine.gameObject.SetActive(true);
        var uniqueID = tempLine.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
            mOwnedNormalEffectObjects.Add(tempLine.UniqueID);
        //设置发生者虚拟对象
        NodeLinkManager.LinkObject(shooterDummyObject, tempLine.StartNode);

        //设置受害者虚拟对象
        NodeLinkManager.LinkObject(targetDummyObject, tempLine.EndNode);
        // The shooter dummy drives the start node and the target dummy the end node; StartStick
        // then keeps both attached.
        tempLine.StartStick();
        return tempLine.gameObject;
    }

    #endregion

    #region Dynamic Object
    /// <summary>
    /// 5.4从发射点播放对象
    /// </summary>
    /// <param name="_effectName">动态特效名称</param>
    /// <param name="_effectTimeLenght">动态特效播放时间</param>
    /// <param name="keepAlive">保持特效存活 -- false表名和技能一起消失</param>
    /// <param name="_scaleFactor">缩放比例</param>
    /// <returns>创建的动态特效对象</returns>
    public GameObject PlayEffectOnceWithShootPosition( string _effectName
    , float _effectTimeLenght, bool keepAlive, float _scaleFactor)
    {
        // Returns null when the skill is stopped or the pool has no effect with this name.
        if (mSkillIsRunning == false)
            return null;
        // A scale of zero or below is replaced by 1, so the instance is never collapsed or
        // mirrored by the scale factor.
        if (_scaleFactor <= 0)
            _scaleFactor = 1f;
        //生成一个特效Object
        EffectInstanceController tInstance = DynamicEffectManager.Instance.GetObject(_effectName, SkillEffectObjectType);
        if (tInstance == null)
            return null;
        // The instance is stamped with this context's unique ID and the attacker's ID, tying the
        // effect to this skill and attacker.
        tInstance.BundingGlobalSkillControllerContextUniqueID = mUniqueSkillControllerContextID;
        tInstance.OwnerID = mAttackerID;
        tInstance.transform.localScale = Vector3.one * _scaleFactor;
        tInstance.gameObject.SetActive(true);
        //连接发生者武器射击位置标记
        Transform myTf = mAttackerRef.GetSkillShootPosition(0);
        // When the attacker has a shoot position at index 0, the effect is linked to follow it;
        // otherwise it is left unlinked.
        if (myTf != null)
            NodeLinkManager.LinkObject(myTf.gameObject, tInstance.gameObject);
        //播放动画特效
        _effectTimeLenght = (_effectTimeLenght < 0) ? (SkillAliveTime) : (_effectTimeLenght);
        // Duration resolution for dynamic effects: negative values become SkillAliveTime, and a
        // resulting zero becomes 1. For example, -1 with SkillAliveTime 0 ends as 1, and -1 with
        // SkillAliveTime 4 ends as 4.
        _effectTimeLenght = (_effectTimeLenght == 0) ? (1f) : (_effectTimeLenght);
        var tempID = tInstance.PlayEffectOnce(_effectTimeLenght);
        // Non-keepAlive instances are recorded in mOwnedNormalEffectObjects by UniqueID, as in the
        // line effect methods.
        if (keepAlive == false)
            mOwnedNormalEffectObjects.Add(tInstance.UniqueID);
        return tInstance.gameObject;
    }



    /// <summary>
    /// 5.5播放特效在虚拟对象位置
    /// </summary>
    /// <param name="_useSpecifyID">使用指定的ID -- 否则使用发起者的虚拟对象</param>
    /// <param name="_targetIDStr">使用指定的ID,角色的ID名称</param>
    /// <param name="_dummyName">虚拟对象的名称</param>
    /// <param name="_offset">偏移量</param>
    /// <param name="_stickFlag">一直保持在指定虚拟对象上</param>
    /// <param name="_isGound">是否落地 -- 贴地</param>
    /// <param name="_effectName">特效名称</param>
    /// <param name="_effectTimeLenght">特效时间</param>
    /// <param name="keepAlive">保持特效存活 -- false表名和技能一起消失</param>
    /// <param name="_scaleFactor">缩放比例</param>
    /// <param name="_useSkillTime">使用技能执行时间，该技能的执行时间有效性默认按照:"<=0，使用技能默认时间"同样适用</param>
    /// <returns></returns>
    public GameObject PlayEffectOnceStickCharacterDummy(bool _useSpecifyID, string _targetIDStr, string _dummyName
        , Vector3 _errorPosition, Vector3 _offset, bool _stickFlag, bool _isGound
         , string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor, bool _useSkillTime)
    {
        // After the effect starts playing, every later early return still hands back the playing
        // effect, left at _errorPosition.
        if (mSkillIsRunning == false)
            return null;
        if (_scaleFactor <= 0)
            _scaleFactor = 1f;
        //生成一个特效Object
        EffectInstanceController tInstance = DynamicEffectManager.Instance.GetObject(_effectName
            , SkillEffectObjectType);
        // The pool returns null for an unknown effect name, and that is the only post-guard case
        // in which this method returns null.
        if (tInstance == null)
            return null;
        // The context and owner IDs are set before playback so the instance is associated with
        // this skill from the start.
        tInstance.BundingGlobalSkillControllerContextUniqueID = mUniqueSkillControllerContextID;
        tInstance.OwnerID = mAttackerID;
        //播放时间
        if (_useSkillTime)
            _effectTimeLenght = SkillAliveTime;
        // When _useSkillTime is set, SkillAliveTime has already replaced the time. Then negative
        // values fall back to SkillAliveTime, and zero, including a zero SkillAliveTime, becomes 1
        // second.
        _effectTimeLenght = (_effectTimeLenght < 0) ? (SkillAliveTime) : (_effectTimeLenght);
        _effectTimeLenght = (_effectTimeLenght == 0) ? (1f) : (_effectTimeLenght);

        // The instance is first placed at the fallback position with scale and rotation reset,
        // because a pooled instance may still carry its last use's transform.
        tInstance.gameObject.transform.position = _errorPosition;//设置初始位置 -- 重置位置
        tInstance.transform.localScale = Vector3.one * _scaleFactor;//重置缩放
        tInstance.transform.eulerAngles = Vector3.zero;//重置旋转
        // Activation comes after the transform reset and before PlayEffectOnce, so playback starts
        // from the reset state.
        tInstance.gameObject.SetActive(true);//重置启用-- 存储有缩放的tween
        var uniqueID = tInstance.PlayEffectOnce(_effectTimeLenght);
        if (keepAlive == false)
            mOwnedNormalEffectObjects.Add(tInstance.UniqueID);

        // With no dummy name there is nothing to attach to, so the effect simply stays at the
        // fallback position.
        if (string.IsNullOrEmpty(_dummyName))
            return tInstance.gameObject;
        ulong targetID = 0;
        // A specified ID must be non-empty and must pass ValidUniqueIDStr before it is converted;
        // any failure keeps the fallback position.
        if (_useSpecifyID)
        {
            if (string.IsNullOrEmpty(_targetIDStr))
                return tInstance.gameObject;
            //合法性检查
            if (cCharacterManager.ValidUniqueIDStr(_targetIDStr) == false)
                return tInstance.gameObject;
            targetID = cCharacterManager.GetCharacterUlongIDFromStringID(_targetIDStr);
        }
        else
        {
            // Without a specified ID, the effect is placed on the attacker's own dummy.
            targetID = mAttackerID;
        }
        // A numeric ID of 0 is treated as no target.
        if (targetID == 0)
            return tInstance.gameObject;

        iCharacterControllerBaseInterface targetInte = null;
        // The attacker is taken directly from mAttackerRef rather than looked up through the
        // character manager.
        if (targetID == mAttackerID)
        {
            targetInte = mAttackerRef;
        }
        else
        {
            targetInte = cCharacterManager.GetCharacterInAllGroup(targetID);
        }
        if (targetInte == null)
            return tInstance.gameObject;
        // A target that is not currently accepting effects leaves the effect at the fallback
        // position instead of moving it.
        if (targetInte.AvailableEffect == false)
            return tInstance.gameObject;
        Vector3 tempPosition = Vector3.zero;
        Vector3 tempEuler = Vector3.zero;
        // The dummy's world position and rotation are computed with the offset and the ground flag
        // applied, then copied onto the instance.
        targetInte.GetDummyPositionAndEuler(_dummyName, _offset, _isGound, ref tempPosition, ref tempEuler);

        tInstance.transform.position = tempPosition;
        tInstance.transform.eulerAngles = tempEuler;
        // Without the stick flag, the effect is placed once and stays put while the character
        // moves.
        if (_stickFlag == false)
            return tInstance.gameObject;
        // The follow component is reused if the pooled instance already has one, and added only
        // once otherwise.
        var tickCompoenet = tInstance.GetComponent<ObjectAutoStickCharacterDummy>();
        if (tickCompoenet == null)
        {
            tickCompoenet = tInstance.gameObject.AddComponent<ObjectAutoStickCharacterDummy>();
        }

        // The follower is given the numeric target ID, the dummy name, the offset and the ground
        // flag, so it can keep repositioning the effect after this call returns.
        tickCompoenet.StartAction(targetID, _dummyName, _offset, _isGound, false);
        return tInstance.gameObject;
    }

    /// <summary>
    /// 5.6播放特效在指定位置
    /// </summary>
    /// <param name="_effectPos">坐标</param>
    /// <param name="_effectName">特效名称</param>
    /// <param name="_effectTimeLenght">特效播放时间</param>
    /// <param name="keepAlive">保持特效存活 -- false表名和技能一起消失</param>
    /// <param name="_scaleFactor">缩放</param>
    /// <param name="_useSkillTime">使用技能执行时间，该技能的执行时间有效性默认按照:"<=0，使用技能默认时间"同样适用</param>
    /// <returns></returns>
    public GameObject PlayEffectOnceAtPosition(Vector3 _effectPos, string _effectName
        , float _effectTimeLenght, bool keepAlive, float _scaleFactor, bool _useSkillTime)
    {
        if (mSkillIsRunning == false)
            return null;
        // Scales of zero or below are treated as 1, as in the other dynamic effect methods.
        if (_scaleFactor <= 0)
            _scaleFactor = 1f;
        //生成一个特效Object
        EffectInstanceController tInstance = DynamicEffectManager.Instance.GetObject(_effectName
            , SkillEffectObjectType);
        if (tInstance == null)
            return null;
        tInstance.BundingGlobalSkillControllerContextUniqueID = mUniqueSkillControllerContextID;
        tInstance.OwnerID = mAttackerID;

        //设置位置
        tInstance.gameObject.transform.position = _effectPos;
        // The position is set before the scale, and both are applied before activation, so the
        // effect never shows at a stale transform.
        tInstance.transform.localScale = Vector3.one * _scaleFactor;
        tInstance.gameObject.SetActive(true);

        //播放时间
        if(_useSkillTime)
            _effectTimeLenght = SkillAliveTime;
        // The duration follows the same rules as the other dynamic effects: _useSkillTime forces
        // SkillAliveTime, negative values fall back to SkillAliveTime, and zero becomes 1 second.
        _effectTimeLenght = (_effectTimeLenght < 0) ? (SkillAliveTime) : (_effectTimeLenght);
        _effectTimeLenght = (_effectTimeLenght == 0) ? (1f) : (_effectTimeLenght);
        var uniqueID = tInstance.PlayEffectOnce(_effectTimeLenght);
        // Unless keepAlive is set, the effect's UniqueID is recorded in mOwnedNormalEffectObjects,
        // tying its lifetime to this skill.
        if (keepAlive == false)
            mOwnedNormalEffectObjects.Add(tInstance.UniqueID);
        return tInstance.gameObject;
    }
    #endregion

}
