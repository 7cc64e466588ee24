/*
 * PlayMaker skill action that plays a one-shot effect between a named dummy on the attacking
 * character and a named dummy on the character with TargetID, via the skill controller context. It
 * checks the effect name, both dummy names and the ID, resolves an optional lifetime, and calls
 * the context once. The returned object is stored in GameObjectRefence if that variable is bound.
 * Every path ends with Finish inside OnEnter, so the action never spans frames.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 一次性的播放并连接攻击者与被攻击者之间特效
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class PlayLineEffectOnceWithLinkAttackerAndCharacter : SkillActionInterface
    {
        /// <summary>
        /// 特效名称
        /// </summary>
        [Tooltip("特效名称")]
        public FsmString EffectName;

        /// <summary>
        /// 攻击者dummy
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

        /// <summary>
        /// 生存时间
        /// </summary>
        [Tooltip("特效持续时间,单位<秒>")]
        public FsmFloat TimeLenght;

        /// <summary>
        /// 不随技能销毁
        /// </summary>
        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        /// <summary>
        /// 返回值，物件
        /// </summary>
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;
        public override void OnEnter()
        {
            float tempTimeLength = 0f;
            GameObject tempEffect = null;

            // Each of the four strings must be bound, non-null and non-empty, checked in field
            // order. The first failure finishes the action without creating an effect and leaves
            // GameObjectRefence unchanged.
            if (EffectName.IsNone)
            {
                Finish();

                return;
            }
            if (EffectName.Value == null)
            {
                Finish();

                return;
            }
            if (EffectName.Value == string.Empty)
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
            // Lifetime in seconds: None becomes 0; otherwise the configured value is used, e.g. 2
            // passes 2.
            if (false == TimeLenght.IsNone)
            {
                tempTimeLength = TimeLenght.Value;
            }
            // The call needs the owning skill controller context. When it is null no effect is
            // made and tempEffect stays null.
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                // KeepAlive.Value goes in as the last argument with no IsNone check. The returned
                // object is kept for the FSM below.
                tempEffect = tempContext.PlayLineEffectOnceWithLinkAttackerAndCharacter(EffectName.Value,
                                                                                         AttackerDummyName.Value,
                                                                                         TargetID.Value,
                                                                                         TargetDummyName.Value,
                                                                                         tempTimeLength,
                                                                                         KeepAlive.Value);
            }
            // Only a bound variable receives the result. A null result from the missing-context
            // path overwrites an earlier reference with null.
            if (!GameObjectRefence.IsNone)
            {
                GameObjectRefence.Value = tempEffect;
            }
            //---Clean Up---
            tempEffect = null;

            Finish();
        }
    }
}
