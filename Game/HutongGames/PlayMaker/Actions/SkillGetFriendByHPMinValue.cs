/*
 * PlayMaker skill action that runs the skill controller context's SkillGetFriendByHPMinValue
 * search, passing IncludeSelf. It writes the success flag and the chosen ID to FSM variables.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
    public class SkillGetFriendByHPMinValue : SkillActionInterface
    {
        /// <summary>
        /// 包含自身
        /// </summary>
        [RequiredField]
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

		public override void OnEnter()
		{
            // Outputs are preset to false and cCharacterManager.ErrorUniqueCharacterIDStr, so a
            // null context or a failed search never leaves a stale ID.
            HasValidTarget.Value = false;
            TargetID.Value = global::cCharacterManager.ErrorUniqueCharacterIDStr;

            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                string tempTargetID = string.Empty;
                HasValidTarget.Value = tempContext.SkillGetFriendByHPMinValue(ref tempTargetID, IncludeSelf);
                // The ID filled in by ref is copied only on success.
                if (HasValidTarget.Value)
                {
                    TargetID.Value = tempTargetID;
                }
            }

            Finish();
        }
    }
}
