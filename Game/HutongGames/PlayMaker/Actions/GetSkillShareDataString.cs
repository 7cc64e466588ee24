/*
 * Looks up a string in skill share data by key through a static SkillControllerContext call, so no
 * controller instance is fetched, and writes the result to Value.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetSkillShareDataString : FsmStateAction
    {
		[Tooltip("")]
		[RequiredField]
		public FsmString Key;

		[Tooltip("")]
		public FsmString ErrorValue;

		[Tooltip("")]
		[RequiredField]
		[ActionSection("返回值")]
		public FsmString Value;

		public GetSkillShareDataString()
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

			Value.Value = SkillControllerContext.GetSkillShareDataString(Key.Value, ErrorValue.Value);
			Finish();
		}
	}
}
