/*
 * PlayMaker skill action that runs the skill controller context's SkillGetFriendByLostHP search,
 * passing IncludeSelf. It returns a success flag and the chosen character ID through FSM
 * variables.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillGetFriendByLostHP : SkillActionInterface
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
            // Both outputs are reset before the lookup, so without a context the FSM sees false
            // and cCharacterManager.ErrorUniqueCharacterIDStr.
            HasValidTarget.Value = false;
            TargetID.Value = global::cCharacterManager.ErrorUniqueCharacterIDStr;

            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                string tempTargetID = string.Empty;
                HasValidTarget.Value = tempContext.SkillGetFriendByLostHP(ref tempTargetID, IncludeSelf);
                // On failure the ref result is discarded and TargetID keeps the error ID set
                // above.
                if (HasValidTarget.Value)
                {
                    TargetID.Value = tempTargetID;
                }
            }

            Finish();
        }
    }
}
