/*
 * Replays synced positions and picks main-city behaviour for characters that are driven from
 * elsewhere. TakeSyncPosition is shared: it reads the front entry of the host's remote position
 * receiver, marks it done and copies its position into the host's move target. Both sync blocks
 * store its answer as the Condition that their base class branches on. The main-city type node
 * sends control to one of four children depending on who drives the character. MainCityBlock takes
 * its identifier from its descriptor, so one class can stand for several main-city blocks.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Replay of a remote slave in battle: it walks to the position synced for it that has not been
/// walked to yet, and otherwise stands by (its synced skills run from its skill receiver).
/// </summary>
public class AIDecisionNode_LocalRemoteBattleEntitySyncDataExecModule_Block : AIDecisionNode_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_LocalRemoteBattleEntitySyncDataExecModule_Block; } }

    /// <summary>
    /// Result of the last TakeSyncPosition call, overwritten on every pass so a stale move is never
    /// replayed.
    /// </summary>
    private bool mMove;

    public override bool Condition { get { return mMove; } }

    /// <summary>
    /// Takes the synced position not yet walked to as the move target.
    /// </summary>
    public static bool TakeSyncPosition(AIDecisionRuntimeContext _host)
    {
        // A receiver and pending data are both required; without either the node stands by.
        if (false == _host.HasRemotePositionReceiver || false == _host.RemotePositionReceiver.HasSyncData)
            return false;
        LocalRemoteBattleEnityPositionSyncDate SyncData = _host.RemotePositionReceiver.QueryFrontSyncData;
        // An entry already walked to is skipped, so while the receiver's front entry stays the
        // same, later calls return false.
        if (null == SyncData || SyncData.SyncDataIsExeced)
            return false;
        // Marked before the move is issued, so the same synced position starts a move only once.
        SyncData.SyncDataIsExeced = true;
        _host.MovePosition = SyncData.SyncPosition;
        _host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
        return true;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        mMove = TakeSyncPosition(Host);
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_LocalRemoteBattleEntitySyncDataExecModule_Block ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_LocalRemoteBattleEntitySyncDataExecModule_Block;
        if (null == ConstructionParam)
            return;
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsTrue, ConstructionParam.NextNode_MoveCommand, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsFalse, ConstructionParam.NextNode_STBY, ConstructionParam);
    }
}

/// <summary>
/// A main-city branch (manual, friend, remote slave player): moves to the position synced for the
/// character that has not been walked to yet, otherwise stands by.
/// </summary>
public class AIDecisionNode_MainCityBlock : AIDecisionNode_SkillExecConditionBranch_Base
{
    /// <summary>
    /// Default identifier, kept until SelfConstruction replaces it with the descriptor's Self.
    /// </summary>
    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityFriendBlock;
    private bool mMove;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override bool Condition { get { return mMove; } }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        mMove = AIDecisionNode_LocalRemoteBattleEntitySyncDataExecModule_Block.TakeSyncPosition(Host);
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        // The base descriptor type is accepted, so any main-city descriptor subtype fits here.
        AIDecisionNodeConstructionParameter_MainCityBlock_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_MainCityBlock_Base;
        if (null == ConstructionParam)
            return;
        // One class serves several main-city blocks; IDENTIFIER reports whichever one the
        // descriptor named.
        mSelf = ConstructionParam.Self;
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsTrue, ConstructionParam.NextNodeMove, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsFalse, ConstructionParam.NextNodeSTBY, ConstructionParam);
    }
}

/// <summary>
/// Main-city split by who drives the character: the hand-controlled one, a remote player, another
/// local one (friend); anything else stands by.
/// </summary>
public class AIDecisionNode_MainCityAITypeModeBlock : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_Manual;
    public AIDecisionNodeBaseInterface NextNode_Friend;
    public AIDecisionNodeBaseInterface NextNode_RemoteSlavePlayer;
    public AIDecisionNodeBaseInterface NextNode_AIUnknown;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityAITypeModeBlock; } }

    public override void Reset()
    {
        NextNode_Manual = null;
        NextNode_Friend = null;
        NextNode_RemoteSlavePlayer = null;
        NextNode_AIUnknown = null;
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    /// <summary>
    /// The order is Manual, Friend, RemoteSlavePlayer, AIUnknown, and the list stays cached until
    /// Reset.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_Manual);
            _linkNodes.Add(NextNode_Friend);
            _linkNodes.Add(NextNode_RemoteSlavePlayer);
            _linkNodes.Add(NextNode_AIUnknown);
        }
        return _linkNodes;
    }

    /// <summary>
    /// The choice is made here rather than in DecisionNodeProcess, so it reflects the host state at
    /// the moment the child runs.
    /// </summary>
    public override void DecisionNodeResultProcess()
    {
        // Falls back to the unknown link when none of the checks below hold.
        AIDecisionNodeBaseInterface _next = NextNode_AIUnknown;
        // The checks run in order and the first match wins: a manual character goes to Manual even
        // if it is also a remote slave or a local master, and a remote slave player is routed
        // before the local-master test.
        if (Host.IsManual)
        {
            _next = NextNode_Manual;
        }
        else if (cCharacterManager.VerifyRemoteSlavePlayer(Host.MasterID))
        {
            _next = NextNode_RemoteSlavePlayer;
        }
        else if (Host.IsLocalMaster)
        {
            _next = NextNode_Friend;
        }
        // A missing link means nothing runs for that case.
        if (null != _next)
        {
            Host.ExecAIDecisionNode(_next);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_MainCityAITypeModeBlock ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_MainCityAITypeModeBlock;
        if (null == ConstructionParam)
            return;
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_Manual, ConstructionParam.NextNode_Manual, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_Friend, ConstructionParam.NextNode_Friend, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_RemoteSlavePlayer, ConstructionParam.NextNode_RemoteSlavePlayer, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_AIUnknown, ConstructionParam.NextNode_AIUnknown, ConstructionParam);
    }
}
