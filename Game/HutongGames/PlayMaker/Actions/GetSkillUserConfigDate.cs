/*
 * Fetches seven floating-point values of the skill's user configuration from the skill controller
 * context in one call through ref locals. Each value is then copied into its output variable only
 * when that variable is set, and the action finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class GetSkillUserConfigDate : SkillActionInterface
    {
		[Tooltip("")]
		[ActionSection("返回值")]
		public FsmFloat DmgTime;

		[Tooltip("")]
		public FsmFloat DmgLifeTime;

		[Tooltip("")]
		public FsmFloat EffectPar1;

		[Tooltip("")]
		public FsmFloat EffectPar2;

		[Tooltip("")]
		public FsmFloat EffectPar3;

		[Tooltip("")]
		public FsmFloat ChantTimeLenght;

		[Tooltip("")]
		public FsmFloat LeadingTimeLenght;

		public GetSkillUserConfigDate()
		{
		}

		public override void OnEnter()
		{
			// 获得数据
			float dmgTime = 0.0f;
			float dmgLifeTime = 0.0f;
			float effectPar1 = 0.0f;
			float effectPar2 = 0.0f;
			float effectPar3 = 0.0f;
			float chantTimeLenght = 0.0f;
			float leadingTimeLenght = 0.0f;

			// All seven locals start at zero, so if no context is found, zeros are still written
			// to every output that is set.
			SkillControllerContext skillController = GetSkillControllerContext();
			if (skillController != null)
			{
				// Values come back by argument position; swapping two ref arguments would route a
				// value to the wrong output.
				skillController.GetSkillUserConfigData(ref dmgTime, ref dmgLifeTime, ref effectPar1, ref effectPar2, ref effectPar3, ref chantTimeLenght, ref leadingTimeLenght);
			}

			// 结果
			if (!DmgTime.IsNone)
			{
				DmgTime.Value = dmgTime;
			}

			if (!DmgLifeTime.IsNone)
			{
				DmgLifeTime.Value = dmgLifeTime;
			}

			if (!EffectPar1.IsNone)
			{
				EffectPar1.Value = effectPar1;
			}

			if (!EffectPar2.IsNone)
			{
				EffectPar2.Value = effectPar2;
			}

			if (!EffectPar3.IsNone)
			{
				EffectPar3.Value = effectPar3;
			}

			if (!ChantTimeLenght.IsNone)
			{
				ChantTimeLenght.Value = chantTimeLenght;
			}

			if (!LeadingTimeLenght.IsNone)
			{
				LeadingTimeLenght.Value = leadingTimeLenght;
			}

			this.Finish();
		}
	}
}
