/*
 * Chooses where an AI-controlled character should reposition and then routes to a move node or a
 * show-block node. DecisionNodeProcess writes Host.MovePosition and Host.MoveDelta and sets
 * NeedMove. DecisionNodeResultProcess, called afterwards, reads NeedMove to pick
 * NextNode_MoveAction or NextNode_ExecShowBlock. The processing works through these cases in
 * order: keeping within skill range of the character that GetMockID returns for the master,
 * backing away from a nearest enemy inside the safe range, stepping away from whoever last hit the
 * host, and finally an idle range-keeping pass against the nearest enemy. SelfConstruction wires
 * the two links from a matching construction parameter, and Links exposes them as a cached list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///class protoc.
/// </summary>
public class AIDecisionNode_AIDispositionProcess : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// Yaw offset in degrees, used when the first retreat point is blocked. The second try adds it
    /// and the third subtracts it, each with up to ±10 degrees of extra jitter.
    /// </summary>
    public static readonly float BlockRetryAngleDelta = 75f;

    /// <summary>
    /// Followed by DecisionNodeResultProcess when NeedMove is true; NextNode_ExecShowBlock is
    /// followed otherwise.
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_MoveAction;
    public AIDecisionNodeBaseInterface NextNode_ExecShowBlock;
    /// <summary>
    /// Cleared at the start of DecisionNodeProcess and set true only on paths that also write
    /// Host.MovePosition.
    /// </summary>
    bool NeedMove;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionProcess; } }
    public AIDecisionNode_AIDispositionProcess() { }

    /// <summary>
    /// Clears both links and drops the cached list, so the next Links call rebuilds it from
    /// whatever links are set by then.
    /// </summary>
    public override void Reset()
    {
        NextNode_MoveAction = null;
        NextNode_ExecShowBlock = null;
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    /// <summary>
    /// Builds the list once, in the order move then show-block, and reuses it afterwards. Entries
    /// may be null if a link was never constructed, and later changes to the link fields are not
    /// seen until Reset drops the cache.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_MoveAction);
            _linkNodes.Add(NextNode_ExecShowBlock);
        }
        return _linkNodes;
    }

    void CalcFreePos()
    {

    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        NeedMove = false;

        // A host that cannot move leaves NeedMove false, so the result step goes to the show-block
        // node.
        if (false == Host.EntityCanMove) return;

        // Positions are compared on the ground plane: world x and z become the 2D x and y.
        Vector2 MasterPos = Vector2.zero;
        MasterPos.x = Host.Master.RootPosition.x;
        MasterPos.y = Host.Master.RootPosition.z;

        // A nonzero ID that passes SkillValidCharacter takes priority. This branch always returns,
        // so the enemy and hit-and-run logic below runs only when there is no such character.
        ulong TargetID = GameWorld.Instance.GetMockID(Host.MasterID);
        if (0 != TargetID && cCharacterManager.SkillValidCharacter(null, TargetID, false))
        {
            iCharacterControllerBaseInterface TargetCharacter = cCharacterManager.GetCharacterInAllGroup(TargetID);
            Vector2 TargetPos = Vector2.zero;
            TargetPos.x = TargetCharacter.RootPosition.x;
            TargetPos.y = TargetCharacter.RootPosition.z;

            float distance = Vector2.Distance(MasterPos, TargetPos);

            // Too far away, so move to a valid point at perfect distance from the target's edge.
            // Example: a perfect distance of 3 and a radius of 0.5 give a threshold of 3.5, so a
            // distance of 4 triggers a move toward a ring of radius 3.5.
            if (distance >= Host.LastSkillPerfectDistance + TargetCharacter.CharacterRadius)
            {
                float Ratio = TargetCharacter.CharacterRadius + Host.LastSkillPerfectDistance;
                Host.MovePosition = TargetCharacter.GetValidPosition(Ratio, Host.Master);
                Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
                NeedMove = true;
                return;
            }

            // Within range and the spot is not occupied, so the host stays where it is.
            if (false == TargetCharacter.IsIsOccupied(distance, Host.Master))
            {
                NeedMove = false;
                return;
            }

            {
                float Ratio = TargetCharacter.CharacterRadius + Host.LastSkillPerfectDistance;
                // The spot is occupied, so ask for a vacant point on the same ring. The host moves
                // only if that point is more than MOVEACTION_MINDELTA_DISTANCE from the master, so
                // tiny moves are not issued.
                Vector3 FreePosition = TargetCharacter.GetVacantValidPosition(Ratio, Host.Master, true);
                Vector2 FreePosition2D = Vector2.zero;
                FreePosition2D.x = FreePosition.x;
                FreePosition2D.y = FreePosition.z;

                if (ArpgAUX.PositionDistanceIsGreater(MasterPos, FreePosition2D, AIDecisionRuntimeContext.MOVEACTION_MINDELTA_DISTANCE))
                {
                    Host.MovePosition = FreePosition;
                    Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
                    NeedMove = true;
                    return;
                }

                NeedMove = false;
                return;
            }
        }

        NeedMove = false;
        iCharacterControllerBaseInterface TargetCharacter2 = null;

        // Retreat and hit-and-run apply only to non-manual characters, or to manual ones under
        // auto play.
        if ((true == Host.Master.Manual && true == ManualAutoPlayModuleManager.AutoPlay) || false == Host.Master.Manual)
        {
            // A safe range of zero or less, or DisableHitAndRun, turns the retreat off.
            if (Host.Config.AIDisposition_SafeRang > 0.0f && false == Host.DisableHitAndRun)
            {
                ulong EnemyID = Host.NearestEnemy;
                if (0 != EnemyID)
                {
                    TargetCharacter2 = cCharacterManager.GetCharacterInAllGroup(EnemyID);
                }
                if (null != TargetCharacter2 && TargetCharacter2.AvailableTarget)
                {
                    Vector2 CharPos = Vector2.zero;
                    CharPos.x = TargetCharacter2.RootPosition.x;
                    CharPos.y = TargetCharacter2.RootPosition.z;
                    // The master is inside the safe range plus the enemy's radius, measured from
                    // the enemy's centre, so it backs off.
                    if (ArpgAUX.PositionDistanceIsLess(MasterPos, CharPos, Host.Config.AIDisposition_SafeRang + TargetCharacter2.CharacterRadius))
                    {
                        // Host.Transform is used to derive a direction. It is placed at the enemy,
                        // at the master's height, and turned toward the master, so its forward
                        // vector points from the enemy through the master; the yaw is then
                        // jittered by up to ±22.5 degrees.
                        Vector3 TargetPosition = TargetCharacter2.RootPosition;
                        TargetPosition.y = Host.Master.RootPosition.y;
                        Host.Transform.position = TargetPosition;
                        Host.Transform.LookAt(Host.Master.RootPosition);
                        Vector3 Euler = Host.Transform.eulerAngles;
                        Euler.y += UnityEngine.Random.Range(-1f, 1f) * 22.5f;
                        // Wraps the yaw back into 0..360. A single add or subtract is enough
                        // because the offsets stay well under a full turn. Example: 350 + 20 = 370
                        // becomes 10, and 10 - 20 = -10 becomes 350.
                        if (0.0f > Euler.y)
                        {
                            Euler.y = 360.0f + Euler.y;
                        }
                        if (360.0f < Euler.y)
                        {
                            Euler.y = Euler.y - 360.0f;
                        }

                        Host.Transform.eulerAngles = Euler;

                        // The candidate is measured from the enemy, not the master: the enemy's
                        // radius plus 1 to 1.2 times the safe range, along the jittered direction.
                        // Example: a radius of 0.5 and a safe range of 4 put it 4.5 to 5.3 units
                        // from the enemy.
                        Vector3 TargetPosition2 = Host.Transform.position + Host.Transform.forward * (TargetCharacter2.CharacterRadius + Host.Config.AIDisposition_SafeRang * UnityEngine.Random.Range(1f, 1.2f));
                        // The first candidate is blocked, so the same direction is rebuilt and
                        // rotated by +75 degrees, with ±10 degrees of jitter, for a second try.
                        if (NavigationCommon.IsBlock(TargetPosition2.x, TargetPosition2.z))
                        {
                            Host.Transform.position = TargetPosition;
                            Host.Transform.LookAt(Host.Master.RootPosition);

                            Euler = Host.Transform.eulerAngles;
                            Euler.y += AIDecisionNode_AIDispositionProcess.BlockRetryAngleDelta + UnityEngine.Random.Range(-1f, 1f) * 10f;
                            if (0.0f > Euler.y)
                            {
                                Euler.y = 360.0f + Euler.y;
                            }
                            if (360.0f < Euler.y)
                            {
                                Euler.y = Euler.y - 360.0f;
                            }

                            Host.Transform.eulerAngles = Euler;

                            Vector3 TargetPosition3 = Host.Transform.position + Host.Transform.forward * (TargetCharacter2.CharacterRadius + Host.Config.AIDisposition_SafeRang * UnityEngine.Random.Range(1f, 1.2f));
                            // The second candidate is also blocked, so a third try is made at -75
                            // degrees from the facing. It replaces the first candidate only if
                            // IsValidGrid accepts it; otherwise the blocked first candidate is
                            // still used.
                            if (NavigationCommon.IsBlock(TargetPosition3.x, TargetPosition3.z))
                            {
                                Host.Transform.position = TargetPosition;
                                Host.Transform.LookAt(Host.Master.RootPosition);

                                Euler = Host.Transform.eulerAngles;
                                Euler.y = Euler.y - AIDecisionNode_AIDispositionProcess.BlockRetryAngleDelta + UnityEngine.Random.Range(-1f, 1f) * 10f;
                                if (0.0f > Euler.y)
                                {
                                    Euler.y = 360.0f + Euler.y;
                                }
                                if (360.0f < Euler.y)
                                {
                                    Euler.y = Euler.y - 360.0f;
                                }

                                Host.Transform.eulerAngles = Euler;

                                Vector3 TargetPosition4 = Host.Transform.position + Host.Transform.forward * (TargetCharacter2.CharacterRadius + Host.Config.AIDisposition_SafeRang * UnityEngine.Random.Range(1f, 1.2f));
                                if (NavigationCommon.IsValidGrid(TargetPosition4.x, TargetPosition4.z))
                                {
                                    TargetPosition2 = TargetPosition4;
                                }
                            }
                            else
                            {
                                TargetPosition2 = TargetPosition3;
                            }
                        }

                        // Host.Transform is left at the enemy position with the last yaw tried.
                        // The move target is whichever candidate was kept.
                        Host.MovePosition = TargetPosition2;
                        Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
                        NeedMove = true;

                        Host.ClearPreTargets();

                        return;
                    }
                }
            }

            NeedMove = false;
            // Hit-and-run needs the config flag enabled, DisableHitAndRun off and a valid hit
            // event. The attacker is looked up by Host.HitHostID.
            if (Host.Config.AIDisposition_EnableHitAndRun && false == Host.DisableHitAndRun && Host.ValidHostHitedEvent)
            {
                iCharacterControllerBaseInterface HitCharacter = cCharacterManager.GetCharacterInAllGroup(Host.HitHostID);
                if (null != HitCharacter && HitCharacter.AvailableTarget)
                {
                    Host.ClearPreTargets();
                    Vector3 TargetPosition = HitCharacter.RootPosition;
                    TargetPosition.y = Host.Master.RootPosition.y;
                    Host.Transform.position = TargetPosition;
                    Host.Transform.LookAt(Host.Master.RootPosition);
                    Vector3 Euler = Host.Transform.eulerAngles;
                    Euler.y += UnityEngine.Random.Range(-1f, 1f) * 22.5f;
                    if (0.0f > Euler.y)
                    {
                        Euler.y = 360.0f + Euler.y;
                    }
                    if (360.0f < Euler.y)
                    {
                        Euler.y = Euler.y - 360.0f;
                    }

                    Host.Transform.eulerAngles = Euler;

                    // Unlike the retreat, this target is measured from the master. It lies 0.5 to
                    // 1.5 master radii along the direction from the attacker through the master,
                    // jittered by ±22.5 degrees, so it is a short step away.
                    Vector3 TargetPosition2 = Host.Master.RootPosition + Host.Transform.forward * (Host.Master.CharacterRadius * UnityEngine.Random.Range(0.5f, 1.5f));
                    Host.MovePosition = TargetPosition2;
                    Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
                    NeedMove = true;

                    Host.ClearPreTargets();

                    return;
                }
            }
        }

        // execute idle position algorithm.
        NeedMove = false;

        // The idle pass runs only for manual characters without auto play, or when the safe range
        // is zero or less. Auto-controlled hosts with a safe range stop here with NeedMove false.
        if (((true == Host.Master.Manual && true == ManualAutoPlayModuleManager.AutoPlay) || false == Host.Master.Manual) && Host.Config.AIDisposition_SafeRang > 0.0f)
            return;

        NeedMove = false;

        if (null == TargetCharacter2)
        {
            // A zero nearest-enemy ID means there is no enemy, so nothing moves.
            ulong NearestID = Host.NearestEnemy;
            if (0 == NearestID)
                return;
            TargetCharacter2 = cCharacterManager.GetCharacterInAllGroup(NearestID);
        }

        if (null == TargetCharacter2)
            return;

        if (false == TargetCharacter2.AvailableTarget)
            return;

        Vector2 TargetPos2 = Vector2.zero;
        TargetPos2.x = TargetCharacter2.RootPosition.x;
        TargetPos2.y = TargetCharacter2.RootPosition.z;
        // This threshold uses the maximum skill distance, but a resulting move still aims for the
        // perfect-distance ring. Example: with a radius of 0.5, a max distance of 5 and a perfect
        // distance of 3, a distance of 6 moves the host toward a ring 3.5 from the enemy.
        float MaxDistance = TargetCharacter2.CharacterRadius + Host.LastSkillMaxDistance;
        // The distance is clamped to at least 0.1, so overlapping positions still pass a small
        // positive value to IsIsOccupied.
        float Distance2 = Mathf.Clamp(Vector2.Distance(MasterPos, TargetPos2), 0.1f, float.MaxValue);
        if (Distance2 >= MaxDistance)
        {
            float Ratio = TargetCharacter2.CharacterRadius + Host.LastSkillPerfectDistance;
            Host.MovePosition = TargetCharacter2.GetValidPosition(Ratio, Host.Master);
            Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
            NeedMove = true;
            return;
        }

        NeedMove = false;
        if (false == TargetCharacter2.IsIsOccupied(Distance2, Host.Master))
        {
            return;
        }

        {
            // The spot is occupied. The vacant point is sought on the max-distance ring here,
            // unlike the first branch, which uses the perfect-distance ring. It is taken only if
            // it is more than MOVEACTION_MINDELTA_DISTANCE away.
            Vector3 TargetPosition = TargetCharacter2.GetVacantValidPosition(MaxDistance, Host.Master, true);
            Vector2 TargetPosition2D = Vector2.zero;
            TargetPosition2D.x = TargetPosition.x;
            TargetPosition2D.y = TargetPosition.z;
            if (ArpgAUX.PositionDistanceIsGreater(MasterPos, TargetPosition2D, AIDecisionRuntimeContext.MOVEACTION_MINDELTA_DISTANCE))
            {
                Host.MovePosition = TargetPosition;
                Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
                NeedMove = true;
                return;
            }
            return;
        }
    }

    /// <summary>
    /// Must follow DecisionNodeProcess. A missing link means nothing runs for that outcome.
    /// </summary>
    public override void DecisionNodeResultProcess()
    {
        if (true == NeedMove)
        {
            if (null != NextNode_MoveAction)
            {
                Host.ExecAIDecisionNode(NextNode_MoveAction);
            }
        }
        else
        {
            if (null != NextNode_ExecShowBlock)
            {
                Host.ExecAIDecisionNode(NextNode_ExecShowBlock);
            }
        }
    }

    /// <summary>
    /// A null or wrong-type parameter leaves the links unchanged; otherwise each link is built from
    /// its matching parameter field.
    /// </summary>
    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_AIDispositionProcess ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_AIDispositionProcess;
        if (null == ConstructionParam)
            return;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_MoveAction, ConstructionParam.NextNode_MoveAction, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ExecShowBlock, ConstructionParam.NextNode_ExecShowBlock, ConstructionParam);
    }
}

/// <summary>
///class Construction parameter.
/// </summary>
public class AIDecisionNodeConstructionParameter_AIDispositionProcess : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// Ties the parameter to the same decision ID as the node.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDispositionProcess; } }
    public AIDecisionNodeConstructionParameterBase NextNode_MoveAction;
    public AIDecisionNodeConstructionParameterBase NextNode_ExecShowBlock;
}
