/*
 * Looks up a Vector2 in skill share data by key through a static SkillControllerContext call, so
 * no controller instance is fetched, and writes the result to Value.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class GetSkillShareDataVector2 : FsmStateAction
    {
		[Tooltip("")]
		[RequiredField]
		public FsmString Key;

		[Tooltip("")]
		public FsmVector2 ErrorValue;

		[Tooltip("")]
		[ActionSection("返回值")]
		[RequiredField]
		public FsmVector2 Value;

		public GetSkillShareDataVector2()
		{
		}

		public override void OnEnter()
		{
			if (Key.IsNone)
			{
				Finish();
				return;
			}
			if (string.IsNullOrEmpty(Key.Value))
			{
				Finish();
				return;
			}
			// Without an output variable the lookup is skipped entirely.
			if (Value.IsNone)
			{
				Finish();
				return;
			}

			Value.Value = SkillControllerContext.GetSkillShareDataVector2(Key.Value, ErrorValue.Value);
			Finish();
		}
	}
}
