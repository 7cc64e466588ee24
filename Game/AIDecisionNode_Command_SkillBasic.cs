/*
 * Abstract skill command base with no links, whose SkillTemplateID starts at
 * SkillControllerContextManager.ErrorSkillTemplateID.
 */
using System.Collections.Generic;

public abstract class AIDecisionNode_Command_SkillBasic : AIDecisionNodeBaseInterface
{
	protected int SkillTemplateID = SkillControllerContextManager.ErrorSkillTemplateID;
	public override List<AIDecisionNodeBaseInterface> Links()
	{
		return null;
	}
}
