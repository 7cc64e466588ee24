/*
 * Stores a boolean in the global share data under Key through the skill controller context,
 * passing KeepAlive along, either once on entry or again on each update when everyFrame is set.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillSetGlobalShareDataBool : SkillActionInterface
    {
		[RequiredField]
        [Tooltip("")]
        public FsmString Key;               // 共享数据的Key

        [RequiredField]
        [Tooltip("")]
        public FsmBool Value;               // 值

		// 自动释放
		public bool KeepAlive;

        // 持续修改
        public bool everyFrame;

        // 缓存
        private SkillControllerContext _context;

		public SkillSetGlobalShareDataBool()
		{
		}

		public override void OnEnter()
		{
			_context = null;
			if (string.IsNullOrEmpty(Key.Value))
			{
				Finish();
				return;
			}

			_context = GetSkillControllerContext();
			if (_context != null)
			{
				_context.SetGlobalShareDataBool(Key.Value, Value.Value, KeepAlive);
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
				// Key and Value are read again each frame, so this writes whatever the bound
				// variables hold at that moment.
				_context.SetGlobalShareDataBool(Key.Value, Value.Value, KeepAlive);
			}
		}
	}
}
