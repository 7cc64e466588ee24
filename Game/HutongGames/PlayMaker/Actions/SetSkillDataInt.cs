/*
 * Writes an integer into the skill data of the current skill controller context under Key, once on
 * entry or, with everyFrame set, again on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetSkillDataInt : SkillActionInterface
    {
		[RequiredField]
        [Tooltip("")]
        public FsmString Key;

        [RequiredField]
        [Tooltip("")]
        public FsmInt Value;

        // 持续修改
        public bool everyFrame;

        // 缓存
        private SkillControllerContext _context;

		public SetSkillDataInt()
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
				_context.SetSkillDataInt(Key.Value, Value.Value);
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
				// Key and Value are read again each frame, so changes to the bound FSM variables
				// reach the skill data.
				_context.SetSkillDataInt(Key.Value, Value.Value);
			}
		}
	}
}
