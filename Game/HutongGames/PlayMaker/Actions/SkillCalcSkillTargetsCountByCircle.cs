/*
 * PlayMaker skill action that counts characters inside a circle on the ground plane through the
 * skill controller context. The count is filtered by camp and by whether the caster is included,
 * and the action returns the count plus a found-any flag. The 3D Center is flattened to a 2D point
 * before the call.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 计算指定区域的目标数量
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillCalcSkillTargetsCountByCircle : SkillActionInterface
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
        /// 目标数量
        /// </summary>
        [Tooltip("")]
        public FsmInt TargetCount;

        public override void OnEnter()
        {
            // HasValidTarget is cleared first so every early exit reports false. TargetCount is
            // not reset and keeps its previous value on those exits.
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
            // A radius of zero or less is rejected; e.g. 0 finishes with HasValidTarget false.
            if (Radius.Value <= 0f)
            {
                Finish();

                return;
            }

            // Center is projected onto the XZ plane: (3, 1.5, -2) becomes (3, -2), so its height
            // is not passed on.
            Vector2 tempInputCenter = Vector2.zero;
            tempInputCenter.x = Center.Value.x;
            tempInputCenter.y = Center.Value.z;

            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                bool tempHasValidTarget = false;
                // OwnCamp is inverted before passing, so unchecked (enemy camp) sends true. All
                // and IncludeSelf go through unchanged.
                TargetCount.Value = tempContext.CalcSkillTargetsCountByCircle(tempInputCenter,
                                                                              Radius.Value,
                                                                              All,
                                                                              !OwnCamp,
                                                                              IncludeSelf,
                                                                              ref tempHasValidTarget);

                HasValidTarget.Value = tempHasValidTarget;
            }

            Finish();
        }
    }
}
