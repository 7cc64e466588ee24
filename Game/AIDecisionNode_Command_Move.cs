/*
 * Leaf command node with no links. Its result step turns the host's MovePosition into a movement
 * command, choosing between a plain move (using the host's speed and delta) and a sprint.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class AIDecisionNode_Command_Move : AIDecisionNodeBaseInterface
{
	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_MoveToPosition; } }

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		return null;
	}

	public override void DecisionNodeResultProcess()
	{

		base.DecisionNodeResultProcess();
		// An entity that cannot move gets no command at all, even when ForceMove is set.
		if (!this.Host.EntityCanMove)
		{
			return;
		}

		if (Host.ForceMove)
		{
			Host.AICommand_Move(this.Host.MovePosition, this.Host.MoveSpeed, this.Host.MoveDelta);
		}
		else
		{
			//移动到目标位置：可能是主角，也可能是移动跟随队员，也可能是跟随被召唤出来的物体, 也可能是丧尸AI，但很大概率是主角
			//正常作为丧尸AI移动： 如果目标是攻击者AI，则执行的是个伪的主角移动
			//					如果目标物不是攻击者AI，则执行的是个伪的跟随物移动
			if (!this.Host.HostManual || ManualAutoPlayModuleManager.AutoPlay)
			{
				//检查跑步,只在自主移动时探测这个跑步开启
				if (this.Host.Master.SprintSkillIsValid)
				{
					// Sprint is considered only for an autonomous or auto-play host with a valid
					// sprint skill. It compares the master's root position with the target on the
					// ground plane, using x and z and ignoring height. When
					// ArpgAUX.PositionDistanceIsGreater returns true for SprintSkillMinDistance
					// the host sprints; otherwise it moves normally.
					Vector2 Last2D = Vector2.zero;
					Last2D.x = this.Host.Master.RootPosition.x;
					Last2D.y = this.Host.Master.RootPosition.z;
					Vector2 Current2D = Vector2.zero;
					Current2D.x = this.Host.MovePosition.x;
					Current2D.y = this.Host.MovePosition.z;
					float _sprintMinDistance = this.Host.Master.SprintSkillMinDistance;
					if (ArpgAUX.PositionDistanceIsGreater(Last2D, Current2D, _sprintMinDistance))
					{
						Host.AICommand_Sprint(this.Host.MovePosition);
					}
					else
					{
						Host.AICommand_Move(this.Host.MovePosition, this.Host.MoveSpeed, this.Host.MoveDelta);
					}

				}
				else
				{
					Host.AICommand_Move(this.Host.MovePosition, this.Host.MoveSpeed, this.Host.MoveDelta);
				}

			}
			else
			{
				// A manually controlled host outside auto play always moves normally, with no
				// sprint check.
				Host.AICommand_Move(this.Host.MovePosition, this.Host.MoveSpeed, this.Host.MoveDelta);
			}

		}




	}


	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_Command_Move _param = _nodeDesc as AIDecisionNodeConstructionParameter_Command_Move;
		if (_param == null) return;
	}
}

public class AIDecisionNodeConstructionParameter_Command_Move : AIDecisionNodeConstructionParameterBase
{
	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_MoveToPosition;
		}
	}
}
