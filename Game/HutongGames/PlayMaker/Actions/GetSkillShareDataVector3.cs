/*
 * Looks up a Vector3 in skill share data by key through a static SkillControllerContext call, so
 * no controller instance is fetched, and writes the result to Value.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetSkillShareDataVector3 : FsmStateAction
    {
		[Tooltip("")]
		[RequiredField]
		public FsmString Key;

		[Tooltip("")]
		public FsmVector3 ErrorValue;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmVector3 Value;

		public GetSkillShareDataVector3()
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
			// Without an output variable, the lookup is skipped entirely.
			if (Value.IsNone)
			{
				Finish();
				return;
			}

			Value.Value = SkillControllerContext.GetSkillShareDataVector3(Key.Value, ErrorValue.Value);
			Finish();
		}
	}
}
