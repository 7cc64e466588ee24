/*
 * Removes the string entry under Key from the global share data through the skill controller
 * context, then finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillDeleteGlobalShareDataString : SkillActionInterface
    {
		[Tooltip("")]
		[RequiredField]
        public FsmString Key;               // 共享数据的Key

        // 缓存
        private SkillControllerContext _context;

		public SkillDeleteGlobalShareDataString()
		{
		}

		public override void OnEnter()
		{
			_context = null;
			// Only null or empty keys are rejected; the cached context is used solely within this
			// call.
			if (string.IsNullOrEmpty(Key.Value))
			{
				Finish();
				return;
			}

			_context = GetSkillControllerContext();
			if (_context != null)
			{
				_context.DelGlobalShareDataString(Key.Value);
			}
			Finish();
		}
	}
}
