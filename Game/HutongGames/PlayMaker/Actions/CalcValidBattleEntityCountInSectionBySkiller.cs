/*
 * Counts battle entities inside a circular sector on the ground plane and stores the count in
 * TotalCount. OnEnter rejects a missing or non-positive radius and a half angle outside (0, 180],
 * projects Center onto X/Z, queries the skill controller context once and finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class CalcValidBattleEntityCountInSectionBySkiller : SkillActionInterface
    {
		[Tooltip("")]
		[RequiredField]
		public FsmVector3 Center;

		[Tooltip("半径")]
		[RequiredField]
		public FsmFloat Radius;

		[Tooltip("扇区半角[角度][0 - 180]")]
		[RequiredField]
		public FsmFloat HalfDegree;

		[Tooltip("是否对所有人")]
		public bool All;

		[Tooltip("选择目标阵营(勾选为本方阵营.反之敌方阵营)")]
		public bool OwnCamp;

		[Tooltip("是否包含自身")]
		public bool IncludeSelf;

		[Tooltip("")]
		[ActionSection("返回值")]
		public FsmInt TotalCount;

		public CalcValidBattleEntityCountInSectionBySkiller()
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
			if (HalfDegree.IsNone)
			{
				Finish();
				return;
			}
			// Zero is rejected but exactly 180 passes; 181 or -5 end the action with TotalCount
			// left unchanged.
			if (HalfDegree.Value <= 0 || HalfDegree.Value > 180)
			{
				Finish();
				return;
			}

			// OwnCamp is inverted before the call, so an unticked box passes true as the last
			// argument.
			SkillControllerContext skillController = GetSkillControllerContext();
			if (skillController != null)
			{
				Vector2 center = Vector2.zero;
				center.x = Center.Value.x;
				center.y = Center.Value.z;

				// 计算
				TotalCount.Value = skillController.CalcValidBattleEntityInAttackerSection(center, Radius.Value, HalfDegree.Value, All, IncludeSelf, !OwnCamp);
			}

			Finish();
		}
	}
}
