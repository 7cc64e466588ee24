/*
 * PlayMaker skill action that asks the skill controller context to link an existing line effect
 * object between a named dummy on the attacker and a named dummy on the character with the given
 * ID. Every input is checked first, and any missing piece ends the action without calling the
 * context. No value is written back to the FSM, and every path calls Finish inside OnEnter.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class LinkDummyObjectWithLinkAttackerAndCharacter : SkillActionInterface
    {
        /// <summary>
        /// 特效物件
        /// </summary>
        [Tooltip("Line Effect Object")]
        public FsmGameObject LineEffectObject;

        /// <summary>
        /// 攻击者Dummy
        /// </summary>
        [Tooltip("自身dummy物件名称")]
        public FsmString AttackerDummyName;

        /// <summary>
        /// 被攻击者ID
        /// </summary>
        [Tooltip("目标ID")]
        public FsmString TargetID;

        /// <summary>
        /// 被攻击者dummy
        /// </summary>
        [Tooltip("目标dummy物件名称")]
        public FsmString TargetDummyName;

        public override void OnEnter()
        {
            // Guard chain: each field must be bound (not None) and non-null, and each string must
            // also be non-empty. The first failure calls Finish and returns, so a partly
            // configured action does nothing.
            if (LineEffectObject.IsNone)
            {
                Finish();

                return;
            }
            if (null == LineEffectObject.Value)
            {
                Finish();

                return;
            }
            if (AttackerDummyName.IsNone)
            {
                Finish();

                return;
            }
            if (AttackerDummyName.Value == null)
            {
                Finish();

                return;
            }
            if (AttackerDummyName.Value == string.Empty)
            {
                Finish();

                return;
            }
            if (TargetID.IsNone)
            {
                Finish();

                return;
            }
            if (TargetID.Value == null)
            {
                Finish();

                return;
            }
            if (TargetID.Value == string.Empty)
            {
                Finish();

                return;
            }
            if (TargetDummyName.IsNone)
            {
                Finish();

                return;
            }
            if (TargetDummyName.Value == null)
            {
                Finish();

                return;
            }
            if (TargetDummyName.Value == string.Empty)
            {
                Finish();

                return;
            }

            // The context may be null. In that case nothing is linked, but the action still
            // finishes.
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempContext.LinkDummyObjectWithAttackerAndCharacter(LineEffectObject.Value,
                                                                   AttackerDummyName.Value,
                                                                   TargetID.Value,
                                                                   TargetDummyName.Value);
            }

            Finish();
        }
    }
}
