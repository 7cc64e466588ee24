/*
 * PlayMaker skill action that uses the skill controller context's SelectTargetMinDistanceByCircle
 * on a ground-plane circle. It returns a found flag, the target ID and the target position,
 * finishing within OnEnter on every path.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 选择最近的目标
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillSelectTargetMinDistanceByCircle : SkillActionInterface
    {
        /// <summary>
        /// 中心点
        /// </summary>
        [RequiredField]
        [Tooltip("检测中心坐标")]
        public FsmVector3 Center;

        /// <summary>
        /// 半径
        /// </summary>
        [RequiredField]
        [Tooltip("半径")]
        public FsmFloat Radius;

        /// <summary>
        /// 不区分阵营
        /// </summary>
        [Tooltip("是否对所有人")]
        public bool All;

        /// <summary>
        /// 是否为当前角色的阵营
        /// </summary>
        [Tooltip("选择目标阵营(勾选为本方阵营.反之敌方阵营)")]
        public bool OwnCamp;

        /// <summary>
        /// 包含自身
        /// </summary>
        [Tooltip("是否包含自身")]
        public bool IncludeSelf;

        /// <summary>
        /// 返回值找到一个合法目标
        /// </summary>
        [ActionSection("返回值")]
        [Tooltip("是否选择到有效目标")]
        public FsmBool HasValidTarget;

        /// <summary>
        /// 选中的目标ID
        /// </summary>
        [Tooltip("有效目标ID")]
        public FsmString TargetID;

        /// <summary>
        /// 返回值，选中目标的坐标
        /// </summary>
        [Tooltip("有效目标坐标")]
        public FsmVector3 TargetPosition;

        public override void OnEnter()
        {
            // Cleared up front so invalid inputs or a null context report false; TargetID and
            // TargetPosition are not reset.
            HasValidTarget.Value = false;

            if (Center.IsNone)
            {
                Finish();

                return;
            }
            if (Radius.IsNone)
            {
                Finish();

                return;
            }
            // Radius must exceed 0; for example 0.0 exits before any search.
            if (Radius.Value <= 0f)
            {
                Finish();

                return;
            }

            // Only X and Z are kept; e.g. (8, 2, -3) becomes (8, -3).
            Vector2 tempInputCenter = Vector2.zero;
            tempInputCenter.x = Center.Value.x;
            tempInputCenter.y = Center.Value.z;

            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                bool tempHasValidTarget = false;
                string tempTargetID = string.Empty;
                Vector3 tempTargetMinPosition = Vector3.zero;
                // OwnCamp is inverted before the call. The outputs come back by ref from locals
                // initialised to false, string.Empty and Vector3.zero.
                tempContext.SelectTargetMinDistanceByCircle(tempInputCenter, Radius.Value, All, !OwnCamp, IncludeSelf, ref tempHasValidTarget, ref tempTargetID, ref tempTargetMinPosition);

                // Copied even when no target was found, so HasValidTarget should gate use of the
                // ID and position.
                HasValidTarget.Value = tempHasValidTarget;
                TargetID.Value = tempTargetID;
                TargetPosition.Value = tempTargetMinPosition;
            }

            Finish();
        }
    }
}
