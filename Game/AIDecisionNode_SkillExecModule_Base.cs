/*
 * Decides whether the host fires its chosen AI skill, moves closer first, or reports an error, and
 * then dispatches to the matching next node. DecisionNodeProcess resets and sets private flags
 * from the host's target, distance and control state, without running any other node.
 * DecisionNodeResultProcess, called afterwards, reads those flags and Host.ValidExecSkill to run
 * the local skill, character skill, move, error or disposition link. Range checks use the
 * ground-plane distance between master and target, with the target radius added to skill
 * distances. Derived classes supply IsEnemySkill, and SelfConstruction builds the five links from
 * a matching parameter.
 */
using System.Collections.Generic;
using UnityEngine;

//invoke skill flow block.
public abstract class AIDecisionNode_SkillExecModule_Base : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_SkillCommand_Character;
    public AIDecisionNodeBaseInterface NextNode_SkillCommand_Local;
    public AIDecisionNodeBaseInterface NextNode_MoveCommand;
    public AIDecisionNodeBaseInterface NextNode_SkillExecError;
    public AIDecisionNodeBaseInterface NextNode_ExecAIDisposition;

    public static readonly float EulerYRandomRang = 60f;
    public static readonly float MoveDeltaRandomRang = 0.15f;

    /// <summary>
    /// These flags are written by DecisionNodeProcess and read by DecisionNodeResultProcess. All of
    /// them are cleared at the start of each process call.
    /// </summary>
    private bool FireSkill;
    private bool SkipSkill;
    private bool ForceSkillLocal;
    private bool NeedMoveCommand = true;

    protected AIDecisionNode_SkillExecModule_Base() { }
    public override void Reset()
    {
        NextNode_SkillCommand_Character = null;
        NextNode_MoveCommand = null;
        NextNode_SkillCommand_Local = null;
        NextNode_SkillExecError = null;
        NextNode_ExecAIDisposition = null;
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    /// <summary>
    /// A cached list of the five links in a fixed order. Reset drops it so it is rebuilt, and
    /// entries may be null.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_SkillCommand_Character);
            _linkNodes.Add(NextNode_SkillCommand_Local);
            _linkNodes.Add(NextNode_MoveCommand);
            _linkNodes.Add(NextNode_SkillExecError);
            _linkNodes.Add(NextNode_ExecAIDisposition);
        }
        return _linkNodes;
    }

    public abstract bool IsEnemySkill { get; }
    public virtual bool ExecAIDispositionProcess { get { return false; } }

    bool DirectExecAIDisposition;
    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        FireSkill = false;
        SkipSkill = false;
        ForceSkillLocal = false;
        NeedMoveCommand = false;
        DirectExecAIDisposition = false;


        // With no executable skill, every flag stays false. The result step then goes to the error
        // link, provided ValidExecSkill is still false at that point.
        if (false == Host.ValidExecSkill)
        {
            return;
        }

        // Self skills, multi-target skills and skills aimed at the master itself all fire without
        // any range check. A self skill with no valid target gets the master as its target.
        if (true == Host.SelfSkill)
        {
            FireSkill = true;
            if (!Host.AITargetIsValid)
                Host.SetAITarget(Host.MasterID);
            return;
        }

        // Multi-target skills later go to the local skill link, because ValidMultiSkill is true.
        if (true == Host.ValidMultiSkill)
        {
            FireSkill = true;
            return;
        }

        if (true == Host.AITargetIsSelf)
        {
            FireSkill = true;
            return;
        }

        Vector2 TargetPos = Vector2.zero;
        TargetPos.x = Host.AITargetPosition.x;
        TargetPos.y = Host.AITargetPosition.z;

        Vector2 MasterPos = Vector2.zero;
        MasterPos.x = Host.Master.RootPosition.x;
        MasterPos.y = Host.Master.RootPosition.z;

        float Distance = Vector2.Distance(MasterPos, TargetPos);
        // The target is too close for a skill with a minimum range. A locked manual skill with
        // ManualForceExec fires through the local link anyway. Otherwise a locked skill reports
        // MINSKILLDISTANCEERROR, and the skill is skipped so the error link runs.
        if (Host.AISkillHasMinLimit && Distance <= Host.AISkillMinLimit)
        {
            if (Host.Master.IsLockedManualSkill(Host.AISkill))
            {
                if (true == Host.ManualForceExec)
                {
                    FireSkill = true;
                    SkipSkill = false;
                    ForceSkillLocal = true;
                    NeedMoveCommand = false;
                    DirectExecAIDisposition = false;
                    return;
                }

                Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.MINSKILLDISTANCEERROR);
            }

            SkipSkill = true;
            return;
        }

        // Max range is the skill's max distance plus the target radius; anything at or within it
        // fires directly.
        float MaxDistance = Host.AISkillMaxDistance + Host.AITargetRadius;
        if (Distance > MaxDistance)
        {
            // Tolerance check: the skill fires anyway when the distance exceeds the perfect
            // distance plus the target radius by no more than
            // SectionCell.SECTIONCELLLENGTHHALFDELTA. Example: a perfect distance of 2 and a
            // radius of 1 give 3, so a distance of 3.2 fires if that constant is at least 0.2.
            if (Distance - (Host.AISkillPerfectDistance + Host.AITargetRadius) <= SectionCell.SECTIONCELLLENGTHHALFDELTA)
            {
                SkipSkill = false;
                FireSkill = true;
                NeedMoveCommand = false;
                DirectExecAIDisposition = false;
                return;
            }

            // A manual character without auto play fires a locked manual skill even when out of
            // range.
            if (true == Host.Master.Manual)
            {
                if (false == ManualAutoPlayModuleManager.AutoPlay)
                {
                    if (Host.Master.IsLockedManualSkill(Host.AISkill))
                    {
                        SkipSkill = false;
                        FireSkill = true;
                        NeedMoveCommand = false;
                        DirectExecAIDisposition = false;
                        return;
                    }
                }
            }

            FireSkill = false;
            // Skills that may not auto-move are handled like the minimum-distance case. A forced
            // locked skill fires locally; otherwise locked skills report MINSKILLDISTANCEERROR,
            // and the skill is skipped.
            if (false == Host.AISkillAutoMove)
            {
                if (Host.Master.IsLockedManualSkill(Host.AISkill))
                {
                    if (true == Host.ManualForceExec)
                    {
                        FireSkill = true;
                        SkipSkill = false;
                        ForceSkillLocal = true;
                        NeedMoveCommand = false;
                        DirectExecAIDisposition = false;
                        return;
                    }
                    Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.MINSKILLDISTANCEERROR);
                }
                SkipSkill = true;
                return;
            }

            // If the host cannot move, every flag stays false, and the result step runs no link at
            // all this time.
            if (false == Host.EntityCanMove)
            {
                NeedMoveCommand = false;
                return;
            }

            // The check uses the master's FutureSectionCellPosition. If an ongoing move will
            // already bring the master within MaxDistance, no new move command is issued and,
            // again, no link runs.
            if (Host.STATE == AIState.State.AISTATE_MOVE)
            {
                Vector2 FutureSectionCellPos = Vector2.zero;
                FutureSectionCellPos.x = Host.Master.FutureSectionCellPosition.x;
                FutureSectionCellPos.y = Host.Master.FutureSectionCellPosition.z;
                if (ArpgAUX.PositionDistanceIsLess(FutureSectionCellPos, TargetPos, MaxDistance))
                {
                    NeedMoveCommand = false;
                    return;
                }
            }

            // MoveDelta is set here even when the skill ends up firing instead of moving.
            Host.MoveDelta = AIDecisionRuntimeContext.MoveDefaultDeltaDistance;
            float Ratio = Host.AITargetRadius + Host.AISkillPerfectDistance;
            Vector3 TargetPosition = Host.AITargetController.GetValidPosition(Ratio, Host.Master);
            Vector2 TargetPosition2D = Vector2.zero;
            TargetPosition2D.x = TargetPosition.x;
            TargetPosition2D.y = TargetPosition.z;
            // If the valid point on the perfect-distance ring is no closer to the target than the
            // master already is, moving gains nothing, so the skill fires from here.
            if (ArpgAUX.PositionDistanceIsGreaterEqual(TargetPosition2D, TargetPos, Distance))
            {
                SkipSkill = false;
                FireSkill = true;
                NeedMoveCommand = false;
                DirectExecAIDisposition = false;
                return;
            }

            // Otherwise the host moves at the master's battle speed. FireSkill stays false, so the
            // result step runs the move link.
            Host.MovePosition = TargetPosition;
            Host.MoveSpeed = Host.Master.BattleEntitySpeed;
            NeedMoveCommand = true;
        }
        else
        {
            FireSkill = true;
        }
    }

    public override void DecisionNodeResultProcess()
    {
        // DirectExecAIDisposition is checked first and overrides every other outcome when set.
        if (true == DirectExecAIDisposition)
        {
            if (null != NextNode_ExecAIDisposition)
            {
                Host.ExecAIDecisionNode(NextNode_ExecAIDisposition);
            }

            return;
        }

        // ValidExecSkill is read again here, so a change between the two calls affects the
        // routing.
        if (true == Host.ValidExecSkill && false == SkipSkill)
        {
            if (true == FireSkill)
            {
                // Multi-target and forced skills go to the local link; single-target fires go to
                // the character link.
                if (true == Host.ValidMultiSkill || true == ForceSkillLocal)
                {
                    if (null != NextNode_SkillCommand_Local)
                    {
                        Host.ExecAIDecisionNode(NextNode_SkillCommand_Local);
                    }
                }
                else
                {
                    if (null != NextNode_SkillCommand_Character)
                    {
                        Host.ExecAIDecisionNode(NextNode_SkillCommand_Character);
                    }
                }
            }
            else
            {
                if (true == NeedMoveCommand && null != NextNode_MoveCommand)
                {
                    Host.ExecAIDecisionNode(NextNode_MoveCommand);
                }
            }
        }
        else
        {
            if (null != NextNode_SkillExecError)
            {
                Host.ExecAIDecisionNode(NextNode_SkillExecError);
            }
        }
    }

    /// <summary>
    /// A null or wrong-type parameter leaves the links as they are.
    /// </summary>
    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_SkillExecModule_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_SkillExecModule_Base;
        if (null == ConstructionParam)
            return;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillCommand_Character, ConstructionParam.NextNode_SkillCommand_Character, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillCommand_Local, ConstructionParam.NextNode_SkillCommand_Local, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_MoveCommand, ConstructionParam.NextNode_MoveCommand, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecError, ConstructionParam.NextNode_SkillExecError, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ExecAIDisposition, ConstructionParam.NextNode_ExecAIDisposition, ConstructionParam);
    }
}

public abstract class AIDecisionNodeConstructionParameter_SkillExecModule_Base : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_SkillCommand_Character;
    public AIDecisionNodeConstructionParameterBase NextNode_SkillCommand_Local;
    public AIDecisionNodeConstructionParameterBase NextNode_MoveCommand;
    public AIDecisionNodeConstructionParameterBase NextNode_SkillExecError;
    public AIDecisionNodeConstructionParameterBase NextNode_ExecAIDisposition;
}
