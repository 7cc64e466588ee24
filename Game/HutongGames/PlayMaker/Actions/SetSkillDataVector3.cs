/*
 * Writes a Vector3 into the skill data of the current skill controller context under Key, once on
 * entry or, with everyFrame set, again on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SetSkillDataVector3 : SkillActionInterface
    {
		[Tooltip("")]
		[RequiredField]
		public FsmString Key;

		[RequiredField]
		[Tooltip("")]
		public FsmVector3 Value;

		// 持续修改
		public bool everyFrame;

		private SkillControllerContext _context;

		public SetSkillDataVector3()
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
				// A fresh Vector3 is built from the X, Y and Z components each time.
				Vector3 val = new Vector3(Value.Value.x, Value.Value.y, Value.Value.z);
				_context.SetSkillDataVector3(Key.Value, val);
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
				// Value is read again each frame, so edits to the bound variable are picked up.
				Vector3 val = new Vector3(Value.Value.x, Value.Value.y, Value.Value.z);
				_context.SetSkillDataVector3(Key.Value, val);
			}
		}
	}
}
