/*
 * Reads a Vector3 from the global share data under Key through the skill controller context into
 * Value, once on entry or on every update when everyFrame is set. DefaultValue is passed along
 * with the key on each query.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillQueryGlobalShareDataVector3 : SkillActionInterface
    {
		[RequiredField]
        [Tooltip("")]
        public FsmString Key;               // 共享数据的Key

        [Tooltip("")]
        public FsmVector3 DefaultValue;     // 默认值（若好有）

        // 持续修改
        public bool everyFrame;

        // 缓存
        private SkillControllerContext _context;

		[Tooltip("")]
		[RequiredField]
		[ActionSection("返回值")]
		public FsmVector3 Value;

		public SkillQueryGlobalShareDataVector3()
		{
		}

		public override void OnEnter()
		{
			// Cleared on entry so OnUpdate never queries through a context from an earlier run of
			// the state.
			_context = null;
			if (string.IsNullOrEmpty(Key.Value))
			{
				Finish();
				return;
			}

			_context = GetSkillControllerContext();
			if (_context != null)
			{
				Value.Value = _context.QueryGlobalShareDataVector3(Key.Value, DefaultValue.Value);
			}
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			if (_context != null)
			{
				Value.Value = _context.QueryGlobalShareDataVector3(Key.Value, DefaultValue.Value);
			}
		}
	}
}
