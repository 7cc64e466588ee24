/*
 * Reads the previous skill's validity, template ID and execution time from the skill controller
 * context, then copies each into its output variable when that variable is set.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetPreSkillData : SkillActionInterface
    {
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmBool PreSkillIsValid;

		[Tooltip("")]
		public FsmInt PreSkillTemplate;

		[Tooltip("")]
		public FsmFloat PreSkillExecTime;

		public GetPreSkillData()
		{
		}

		public override void OnEnter()
		{
			// 获得数据
			bool valid = false;
			// These defaults survive when no context is found, so outputs then receive false, the
			// error template ID and float.MinValue.
			int templateID = SkillControllerContextManager.ErrorSkillTemplateID;
			float timepoint = float.MinValue;

			SkillControllerContext skillController = GetSkillControllerContext();
			if (skillController != null)
			{
				skillController.PreSkill(ref valid, ref templateID, ref timepoint);
			}

			// 结果
			if (!PreSkillIsValid.IsNone)
			{
				PreSkillIsValid.Value = valid;
			}

			if (!PreSkillTemplate.IsNone)
			{
				PreSkillTemplate.Value = templateID;
			}

			if (!PreSkillExecTime.IsNone)
			{
				PreSkillExecTime.Value = timepoint;
			}

			this.Finish();
		}
	}
}
