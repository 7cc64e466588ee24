/*
 * Walks a hero back to its formation place before it rejoins the normal chain. DecisionNodeProcess
 * defaults to the continue link. Only when the host is not yet marked ready and the hero has a
 * formation slot does it look up the slot position from HeroPosDAL and compare it on the ground
 * plane. It then either flags the host ready, picks stand-by, or sets a move target and a raised
 * speed and picks the move link. The result step runs whichever link was picked, and while
 * HeroReturnBackIsReady stays true this node only passes on to the continue link.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Return back, between the fourth and fifth friend blocks: a hero that has not yet taken its
/// formation place (HeroReturnBackIsReady) walks back to it, faster than it fights
/// (CharacterConfigDefine.ReturnBackSpeedFactor), and once there is ready and goes on with the
/// chain; a hero that cannot move waits.
/// </summary>
public class AIDecisionNode_ReturnBackProcess : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_ContinueFollowStep;
    public AIDecisionNodeBaseInterface NextNode_ReturnBackByMove;
    public AIDecisionNodeBaseInterface NextNode_ReturnBackByDirectSyncPosition;
    public AIDecisionNodeBaseInterface NextNode_STBY;
    public AIDecisionNodeBaseInterface NextNode_DirectExecSkillLocal;

    /// <summary>
    /// Link picked by the last DecisionNodeProcess and run by the result step.
    /// </summary>
    private AIDecisionNodeBaseInterface mNext;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ReturnBackProcess; } }

    public override void Reset()
    {
        NextNode_ContinueFollowStep = null;
        NextNode_ReturnBackByMove = null;
        NextNode_ReturnBackByDirectSyncPosition = null;
        NextNode_STBY = null;
        NextNode_DirectExecSkillLocal = null;
        mNext = null;
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_ContinueFollowStep);
            _linkNodes.Add(NextNode_ReturnBackByMove);
            _linkNodes.Add(NextNode_ReturnBackByDirectSyncPosition);
            _linkNodes.Add(NextNode_STBY);
            _linkNodes.Add(NextNode_DirectExecSkillLocal);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        // The default result, kept for the ready and no-slot cases and for the pass on which the
        // hero arrives.
        mNext = NextNode_ContinueFollowStep;
        // A character outside the formation (HeroPos Inf) has no place to return to.
        if (Host.HeroReturnBackIsReady || Host.Master.HeroPos == HeroPosEnum.Inf)
            return;

        Vector3 Place = HeroPosDAL.Instance.GetPositionByBosEnum(Host.Master.HeroPos);
        Vector2 Place2D = new Vector2(Place.x, Place.z);
        Vector2 MasterPos = new Vector2(Host.Master.RootPosition.x, Host.Master.RootPosition.z);
        // A hero no further than RCALC_PATH_DELTA_DISTANCE from its slot, on x and z only, counts
        // as arrived; the flag is set and the chain carries on in the same pass.
        if (false == ArpgAUX.PositionDistanceIsGreater(MasterPos, Place2D, AIDecisionRuntimeContext.RCALC_PATH_DELTA_DISTANCE))
        {
            Host.HeroReturnBackIsReady = true;
            return;
        }
        // A hero that is away from its slot but cannot move waits at stand-by and is checked again
        // on a later pass.
        if (false == Host.EntityCanMove)
        {
            mNext = NextNode_STBY;
            return;
        }
        // The full slot position, height included, becomes the target, even though only x and z
        // decided arrival.
        Host.MovePosition = Place;
        Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
        Host.MoveSpeed = Host.Master.BattleEntitySpeed * CharacterConfigDefine.ReturnBackSpeedFactor;
        mNext = NextNode_ReturnBackByMove;
    }

    public override void DecisionNodeResultProcess()
    {
        // A missing link means nothing runs.
        if (null != mNext)
        {
            Host.ExecAIDecisionNode(mNext);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_ReturnBackProcess ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_ReturnBackProcess;
        if (null == ConstructionParam)
            return;
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ContinueFollowStep, ConstructionParam.NextNode_ContinueFollowStep, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ReturnBackByMove, ConstructionParam.NextNode_ReturnBackByMove, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ReturnBackByDirectSyncPosition, ConstructionParam.NextNode_ReturnBackByDirectSyncPosition, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_STBY, ConstructionParam.NextNode_STBY, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_DirectExecSkillLocal, ConstructionParam.NextNode_DirectExecSkillLocal, ConstructionParam);
    }
}
