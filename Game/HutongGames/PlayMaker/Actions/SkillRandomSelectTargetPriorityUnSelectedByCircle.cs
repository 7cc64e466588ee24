/*
 * PlayMaker skill action that asks the skill controller context's
 * RandomSelectTargetPriorityUnSelectedByCircle for a target in a ground-plane circle. It writes
 * back a found flag, the target ID and the target position. Center, radius and camp options are
 * prepared exactly as in the other circle selectors, and the action holds no selection history of
 * its own.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 随机选择一个敌人
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillRandomSelectTargetPriorityUnSelectedByCircle : SkillActionInterface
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
        /// 返回值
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
            // Reset before validation so a missing Center or Radius reports no target. TargetID
            // and TargetPosition keep earlier values.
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
            // Zero and negative radii, e.g. -2.5, stop the action.
            if (Radius.Value <= 0f)
            {
                Finish();

                return;
            }

            // The circle lies on the XZ plane: Center (0, 5, 4) becomes (0, 4).
            Vector2 tempInputCenter = Vector2.zero;
            tempInputCenter.x = Center.Value.x;
            tempInputCenter.y = Center.Value.z;

            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                bool tempHasValidTarget = false;
                string tempTargetID = string.Empty;
                Vector3 tempMinPosition = Vector3.zero;
                // !OwnCamp turns the checkbox into the opposite flag: checked (own camp) passes
                // false, unchecked passes true. All and IncludeSelf pass unchanged.
                tempContext.RandomSelectTargetPriorityUnSelectedByCircle(tempInputCenter,
                                                                       Radius.Value,
                                                                       All,
                                                                       !OwnCamp,
                                                                       IncludeSelf,
                                                                       ref tempHasValidTarget,
                                                                       ref tempTargetID,
                                                                       ref tempMinPosition);

                // The three ref results are copied without checking the flag, so HasValidTarget
                // has to be tested before the ID or position is used.
                HasValidTarget.Value = tempHasValidTarget;
                TargetID.Value = tempTargetID;
                TargetPosition.Value = tempMinPosition;
            }

            Finish();
        }
    }
}
