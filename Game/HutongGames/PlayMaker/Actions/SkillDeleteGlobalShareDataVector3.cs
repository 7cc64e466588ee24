/*
 * Removes the Vector3 entry under Key from the global share data through the skill controller
 * context, then finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillDeleteGlobalShareDataVector3 : SkillActionInterface
    {
		[Tooltip("")]
		[RequiredField]
		public FsmString Key;               // 共享数据的Key

		// 缓存
		private SkillControllerContext _context;

		public SkillDeleteGlobalShareDataVector3()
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
				_context.DelGlobalShareDataVector3(Key.Value);
			}
			Finish();
		}
	}
}
