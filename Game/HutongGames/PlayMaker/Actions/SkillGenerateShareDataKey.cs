/*
 * Builds a share-data key string from the skill controller context, using four flags and two
 * custom text fields, and stores it in DataKey before finishing in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillGenerateShareDataKey : SkillActionInterface
    {
		[ActionSection("Key包含阵营字段")]
		[Tooltip("Key包含阵营字段")]
		public bool IncludeCampKey;

		[Tooltip("使用敌方阵营")]
		[ActionSection("使用敌方阵营")]
		public bool IsHostileCamp;

		[Tooltip("Key包含技能释放者模板号")]
		[ActionSection("Key包含技能释放者模板号")]
		public bool IncludeSkillMasterTemplate;

		[Tooltip("Key包含技能模板号")]
		[ActionSection("Key包含技能模板号")]
		public bool IncludeSkillTemplate;

        [ActionSection("用户自定义Key字段1")]
        [Tooltip("用户自定义Key字段1")]
        public FsmString UserCustomKey1;    // 用户自定义的Key字段1

        [ActionSection("用户自定义Key字段2")]
        [Tooltip("用户自定义Key字段2")]
        public FsmString UserCustomKey2;    // 用户自定义的Key字段2

        [ActionSection("返回值")]
		[Tooltip("")]
		[RequiredField]
		public FsmString DataKey;           // 共享数据的Key

		public SkillGenerateShareDataKey()
		{
		}

		/// <summary>
		/// DataKey is set to a placeholder first, so with no context the output reads
		/// "__ErrorKey__" instead of a value left over from an earlier run.
		/// </summary>
		public override void OnEnter()
		{
			// 默认数据
			DataKey.Value = "__ErrorKey__";

			// 生成Key
			SkillControllerContext skillController = GetSkillControllerContext();
			if (skillController != null)
			{
                // Arguments go in declared field order; IsHostileCamp is passed as is, unlike the
                // count actions that invert OwnCamp, and the two custom fields are passed without
                // any check for None or empty.
                DataKey.Value = skillController.GenerateShareDataKey(IncludeCampKey, IsHostileCamp, IncludeSkillMasterTemplate, IncludeSkillTemplate, UserCustomKey1.Value, UserCustomKey2.Value);
            }

			this.Finish();
		}
	}
}
