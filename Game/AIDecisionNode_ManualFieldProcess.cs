/*
 * Branching node whose result step sends the host to NextNode_ExecAI when ExecAI is true and to
 * NextNode_DirectSTBY otherwise. It does nothing when the chosen child is null. ExecAI first
 * decides from control mode, camp and global switches. If those leave it open, it checks for a
 * locked skill, then for any usable enemy within the host config's ManualField radius.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class AIDecisionNode_ManualFieldProcess : AIDecisionNodeBaseInterface
{
	public AIDecisionNodeBaseInterface NextNode_ExecAI;
	public AIDecisionNodeBaseInterface NextNode_DirectSTBY;

	public override void Reset()
	{
		NextNode_ExecAI = null;
		NextNode_DirectSTBY = null;
		if (_linkNodes != null)
		{
			_linkNodes.Clear();
			_linkNodes = null;
		}
		base.Reset();
	}

	/// <summary>
	/// Cached after the first call in ExecAI-then-DirectSTBY order, with nulls kept, until Reset
	/// clears it.
	/// </summary>
	public override List<AIDecisionNodeBaseInterface> Links()
	{
		if (_linkNodes == null)
		{
			_linkNodes = new List<AIDecisionNodeBaseInterface>();
			_linkNodes.Add(this.NextNode_ExecAI);
			_linkNodes.Add(this.NextNode_DirectSTBY);
		}
		return _linkNodes;
	}

	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualFieldProcess; } }

    public bool ExecAI
    {
        get
        {
            // For the locally controlled hero, auto play or non-manual control forces true, and
            // DisableAutoAttackInManualMode forces false. A manual hero with that switch off falls
            // through to the checks below.
            if (Host.Master.LocalControledHero)
            {
                if (ManualAutoPlayModuleManager.AutoPlay)
                {
                    return true;    //自动模式下强制执行自动战斗逻辑
                }
                else
                {
                    if (!Host.Master.Manual) //如果不是手动模式下，执行自动逻辑
                    {
                        return true;
                    }
                    else if (AIDecisionManager.DisableAutoAttackInManualMode)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // For other characters, anyone outside the local enemy camp returns true, as does
                // any enemy while EnemyForceIgnoreManualFieldLogic is set. The remaining
                // enemy-camp characters fall through.
                if (!Host.Master.LocalEnemyCamp)
                {
                    return true;
                }
                else if (AIDecisionManager.EnemyForceIgnoreManualFieldLogic)
                {
                    return true;
                }
            }


            if (Host.Master.HasLockedSkill) //如果锁定了技能，执行自动
            {
                return true;
            }

            // Reached only by fall-through; returns false when GameWorld reports no live enemy for
            // the master.
            if (!GameWorld.Instance.EnemyIsAlive(Host.MasterID, false))
            {
                return false;
            }

            List<ulong> targetList = GameWorld.Instance.RadiusEnemys(Host.MasterID, Host.Master.PresentSectionCellPosition, Host.Config.ManualField);
            if (targetList.Count == 0)
            {
                return false;
            }

            // Returns true on the first candidate that exists, is an available target and passes
            // VerifyTargetConditionAvailable. For example, with three enemies in range where only
            // the third passes, the loop returns true at index 2. If none pass, it returns false.
            for (int index = 0; index < targetList.Count; index++)
            {
                iCharacterControllerBaseInterface _targetCharacter = cCharacterManager.GetCharacterInAllGroup(targetList[index]);

                if (_targetCharacter != null && _targetCharacter.AvailableTarget && GameWorld.VerifyTargetConditionAvailable(Host.Master, _targetCharacter))
                {
                    return true;
                }
            }

            return false;
        }

    }

    public override void DecisionNodeResultProcess()
	{

		base.DecisionNodeResultProcess();
		if (ExecAI)
		{
			if (NextNode_ExecAI != null)
			{
				Host.ExecAIDecisionNode(NextNode_ExecAI);
			}
		}
		else
		{
			if (NextNode_DirectSTBY != null)
			{
				Host.ExecAIDecisionNode(NextNode_DirectSTBY);
			}
		}
	}

	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_ManualFieldProcess _param = _nodeDesc as AIDecisionNodeConstructionParameter_ManualFieldProcess;
		if (_param == null) return;

		this.ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref NextNode_ExecAI, _param.NextNode_ExecAI, _param);
		this.ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref NextNode_DirectSTBY, _param.NextNode_DirectSTBY, _param);
	}


}

public class AIDecisionNodeConstructionParameter_ManualFieldProcess : AIDecisionNodeConstructionParameterBase
{
	public AIDecisionNodeConstructionParameterBase NextNode_ExecAI;
	public AIDecisionNodeConstructionParameterBase NextNode_DirectSTBY;


	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_ManualFieldProcess;
		}
	}
}
