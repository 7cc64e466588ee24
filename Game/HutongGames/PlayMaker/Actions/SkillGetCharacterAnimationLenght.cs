/*
 * Looks up the length of a named character animation through the skill controller context and
 * writes it to Lenght, with AppendFrameTime passed along. It also reports a fixed default length
 * in DefaultLenght.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillGetCharacterAnimationLenght : SkillActionInterface
    {
		[RequiredField]
        [Tooltip("")]
		public FsmString ActionName;

		[Tooltip("")]
		public FsmBool AppendFrameTime;

		[Tooltip("")]
		[RequiredField]
		[ActionSection("返回值")]
		public FsmFloat Lenght;

		[Tooltip("")]
		public FsmFloat DefaultLenght;

		public SkillGetCharacterAnimationLenght()
		{
		}

		public override void OnEnter()
		{
			if (ActionName.IsNone)
			{
				this.Finish();
				return;
			}
			// Null and empty names are checked separately; either one ends the action before any
			// lookup.
			if (ActionName.Value == null)
			{
				this.Finish();
				return;
			}
			if (ActionName.Value == string.Empty)
			{
				this.Finish();
				return;
			}
			if (Lenght.IsNone)
			{
				this.Finish();
				return;
			}
			SkillControllerContext skillControllerContext = GetSkillControllerContext();
			if (skillControllerContext != null)
			{
				Lenght.Value = skillControllerContext.AnimationLenght(ActionName.Value, AppendFrameTime.Value);
			}
			// 返回一个默认值
			if (!DefaultLenght.IsNone)
			{
				// This runs even when no context was found and Lenght stayed unchanged, so the
				// default is still reported.
				DefaultLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}
			this.Finish();
		}
	}
}
