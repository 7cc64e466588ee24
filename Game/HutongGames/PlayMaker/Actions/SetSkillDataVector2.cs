/*
 * Writes a Vector2 into the skill data of the current skill controller context under Key, once on
 * entry or, with everyFrame set, again on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetSkillDataVector2 : SkillActionInterface
    {
		[RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [RequiredField]
        [Tooltip("")]
        public FsmVector2 Value;

        // 持续修改
        public bool everyFrame;

        // 缓存
        private SkillControllerContext _context;

		public SetSkillDataVector2()
		{
		}

		public override void OnEnter()
		{
			// Reset on each entry so that a context cached by an earlier run of this state is not
			// reused.
			_context = null;
			if (Key.IsNone)
			{
				this.Finish();
				return;
			}
			if (string.IsNullOrEmpty(Key.Value))
			{
				this.Finish();
				return;
			}
			if (Value.IsNone)
			{
				this.Finish();
				return;
			}
			_context = GetSkillControllerContext();
			if (_context != null)
			{
				// A fresh Vector2 is built from the X and Y components each time the value is
				// stored.
				Vector2 val = new Vector2(Value.Value.x, Value.Value.y);
				_context.SetSkillDataVector2(Key.Value, val);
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
				// The current Value is read again each frame, so edits to the bound variable are
				// picked up.
				Vector2 val = new Vector2(Value.Value.x, Value.Value.y);
				_context.SetSkillDataVector2(Key.Value, val);
			}
		}
	}
}
