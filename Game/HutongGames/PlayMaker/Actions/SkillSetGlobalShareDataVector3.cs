/*
 * Stores a Vector3 in the global share data under Key through the skill controller context,
 * passing KeepAlive along, either once on entry or again on each update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillSetGlobalShareDataVector3 : SkillActionInterface
    {
		[Tooltip("")]
		[RequiredField]
		public FsmString Key;               // 共享数据的Key

		[RequiredField]
		[Tooltip("")]
		public FsmVector3 Value;            // 值

		// 自动释放
		public bool KeepAlive;

		// 持续修改
		public bool everyFrame;

		// 缓存
		private SkillControllerContext _context;

		public SkillSetGlobalShareDataVector3()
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
				_context.SetGlobalShareDataVector3(Key.Value, Value.Value, KeepAlive);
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
				// Key and Value are read again each frame, so changes to the bound variables are
				// written.
				_context.SetGlobalShareDataVector3(Key.Value, Value.Value, KeepAlive);
			}
		}
	}
}
