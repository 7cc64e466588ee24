/*
 * Counts battle entities inside a circle on the ground plane and stores the count in TotalCount.
 * OnEnter checks the radius, maps the 3D center onto the X/Z plane, asks the skill controller
 * context for the count once, and finishes in the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class CalcValidBattleEntityCountInCircle : SkillActionInterface
    {
		[RequiredField]
        [Tooltip("")]
        public FsmVector3 Center;

		[Tooltip("半径")]
		[RequiredField]
		public FsmFloat Radius;

		[Tooltip("是否对所有人")]
		public bool All;

		[Tooltip("选择目标阵营(勾选为本方阵营.反之敌方阵营)")]
		public bool OwnCamp;

		[Tooltip("是否包含自身")]
		public bool IncludeSelf;

        [ActionSection("返回值")]
		[Tooltip("")]
		public FsmInt TotalCount;

		public CalcValidBattleEntityCountInCircle()
		{
		}

		public override void OnEnter()
		{
			if (Radius.IsNone)
			{
				Finish();
				return;
			}
			if (Radius.Value <= 0)
			{
				Finish();
				return;
			}
			
			SkillControllerContext skillController = GetSkillControllerContext();
			if (skillController != null)
			{
				// The Y coordinate is dropped, so a Center of (3, 10, -4) is tested as the 2D
				// point (3, -4).
				Vector2 center = Vector2.zero;
				center.x = Center.Value.x;
				center.y = Center.Value.z;

				// 计算
				TotalCount.Value = skillController.CalcValidBattleEntityInRound(center, Radius.Value, All, IncludeSelf, !OwnCamp);
			}

			Finish();
		}
	}
}
