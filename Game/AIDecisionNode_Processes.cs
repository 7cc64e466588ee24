/*
 * Holds three decision nodes: a dodge step that moves the character away from a nearby enemy, a
 * show branch that picks the show skill, and a special-event branch that always takes its false
 * link. Each node does its work in DecisionNodeProcess, storing its choice in a field or in the
 * host's move and skill state. DecisionNodeResultProcess then hands control to the chosen child
 * through Host.ExecAIDecisionNode. SelfConstruction wires the child links from a typed
 * construction descriptor and does nothing when given a descriptor of another type.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dodge: with dodging on (AIConfig AIDisposition_EnableDodge), the character steps out of the
/// dodge range of the nearest enemy.
/// </summary>
public class AIDecisionNode_AIDodgeProcess : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_MoveAction;
    /// <summary>
    /// Set by DecisionNodeProcess and read by DecisionNodeResultProcess, so the two must run in
    /// that order on the same node.
    /// </summary>
    bool NeedMove;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AIDodgeProcess; } }

    /// <summary>
    /// The nearest enemy when it stands inside the dodge range (measured to its edge, on the ground
    /// plane), or null.
    /// </summary>
    public static iCharacterControllerBaseInterface DodgeEnemy(AIDecisionRuntimeContext _host)
    {
        // Both the dodge switch in the config and the host's ability to move must hold; otherwise
        // no enemy is reported and the node never moves.
        if (false == _host.Config.AIDisposition_EnableDodge || false == _host.EntityCanMove)
            return null;
        ulong EnemyID = _host.NearestEnemy;
        // An id of 0 means there is no nearest enemy.
        if (0 == EnemyID)
            return null;
        iCharacterControllerBaseInterface Enemy = cCharacterManager.GetCharacterInAllGroup(EnemyID);
        if (null == Enemy || false == Enemy.AvailableTarget)
            return null;
        // Only x and z are compared, so height differences never affect the dodge test.
        Vector2 MasterPos = new Vector2(_host.Master.RootPosition.x, _host.Master.RootPosition.z);
        Vector2 EnemyPos = new Vector2(Enemy.RootPosition.x, Enemy.RootPosition.z);
        // The range is widened by the enemy's radius so it is measured to the enemy's edge: with
        // DodgeRang 3, radius 1 and the enemy 2 units away, 2 is under 4 and the enemy is
        // returned.
        if (ArpgAUX.PositionDistanceIsLess(MasterPos, EnemyPos, _host.Config.AIDisposition_DodgeRang + Enemy.CharacterRadius))
            return Enemy;
        return null;
    }

    public override void Reset()
    {
        NextNode_MoveAction = null;
        // Dropping the cached link list lets the next Links call rebuild it from the current
        // fields.
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    /// <summary>
    /// The list is built on the first call and cached, so it shows the link as it stood then until
    /// Reset drops the cache.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_MoveAction);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        // Cleared first so a move chosen on an earlier pass is not repeated when no enemy is close
        // now.
        NeedMove = false;
        iCharacterControllerBaseInterface Enemy = DodgeEnemy(Host);
        if (null == Enemy)
            return;
        // The vertical offset is dropped so the step is taken along the ground.
        Vector3 Away = Host.Master.RootPosition - Enemy.RootPosition;
        Away.y = 0.0f;
        // When both stand on the same spot there is no direction to flee, so the node does not
        // move.
        if (Away.sqrMagnitude <= 0.0f)
            return;
        // The target sits just outside the dodge range, on the line from the enemy through the
        // master: enemy at the origin, master at (2,0,0), radius 1 and range 3 give (4,0,0); its
        // height is the enemy's.
        Host.MovePosition = Enemy.RootPosition + Away.normalized * (Enemy.CharacterRadius + Host.Config.AIDisposition_DodgeRang);
        Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
        NeedMove = true;
    }

    public override void DecisionNodeResultProcess()
    {
        // The move child runs only when a target was set and a move link was built.
        if (true == NeedMove && null != NextNode_MoveAction)
        {
            Host.ExecAIDecisionNode(NextNode_MoveAction);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        // A descriptor of another type leaves the link unset instead of failing.
        AIDecisionNodeConstructionParameter_AIDodgeProcess ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_AIDodgeProcess;
        if (null == ConstructionParam)
            return;
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_MoveAction, ConstructionParam.NextNode_MoveAction, ConstructionParam);
    }
}

/// <summary>
/// Show: an idle character with nothing left to move for casts its show skill when one is ready,
/// and otherwise stands by.
/// </summary>
public class AIDecisionNode_ShowBlock : AIDecisionNode_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ShowBlock; } }

    /// <summary>
    /// Read after DecisionNodeProcess, so it is true only when the show skill just set there is
    /// valid.
    /// </summary>
    public override bool Condition { get { return Host.SkillIsValid; } }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        // Clearing first means a character that cannot use AI skills is left with no skill and
        // takes the false branch.
        Host.ClearSkill();
        if (Host.MasterCanAISkill)
        {
            Host.SetAISkill(Host.Master.Skill((int)SkillControllerContextConfigData.SkillType.SKILLTYPE_SHOWSKILL));
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_ShowBlock ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_ShowBlock;
        if (null == ConstructionParam)
            return;
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsTrue, ConstructionParam.NextNode_DirectExecLocalSkill, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsFalse, ConstructionParam.NextNode_Empty, ConstructionParam);
    }
}

/// <summary>
/// Special event: the first block of the battle chain; no special event skill is set anywhere, so
/// the chain carries on.
/// </summary>
public class AIDecisionNode_SpecialEventProcess : AIDecisionNode_SkillExecConditionBranch_Base
{
    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_SpecialEventProcess; } }

    /// <summary>
    /// Always false, so the result step always follows the continue link and the special-event link
    /// is built but never run.
    /// </summary>
    public override bool Condition { get { return false; } }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_SpecialEventProcess ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_SpecialEventProcess;
        if (null == ConstructionParam)
            return;
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsTrue, ConstructionParam.NextNode_ExecSpecialEventSkill, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsFalse, ConstructionParam.NextNode_ContinueFollowStep, ConstructionParam);
    }
}
