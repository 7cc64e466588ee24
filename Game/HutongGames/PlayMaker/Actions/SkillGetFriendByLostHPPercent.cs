/*
 * PlayMaker skill action that calls the skill controller context's SkillGetFriendByLostHPPercent
 * with IncludeSelf. It publishes whether a character was chosen and that character's ID.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillGetFriendByLostHPPercent : SkillActionInterface
    {
        /// <summary>
        /// 包含自身
        /// </summary>
        [RequiredField]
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

        public override void OnEnter()
        {
            // Preset outputs give a defined result on every path: false plus
            // cCharacterManager.ErrorUniqueCharacterIDStr, unless the search succeeds.
            HasValidTarget.Value = false;
            TargetID.Value = global::cCharacterManager.ErrorUniqueCharacterIDStr;

            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                string tempTargetID = string.Empty;
                HasValidTarget.Value = tempContext.SkillGetFriendByLostHPPercent(ref tempTargetID, IncludeSelf);
                // Only a true return copies tempTargetID, so its string.Empty start value never
                // reaches the FSM.
                if (HasValidTarget.Value)
                {
                    TargetID.Value = tempTargetID;
                }
            }

            Finish();
        }
    }
}
