/*
 * PlayMaker skill action that plays a one-shot effect from a supplied dummy GameObject to a named
 * dummy on the character with TargetID. It does this through the skill controller context's
 * PlayLineEffectOnceWithLinkDummyObjectToCharacter. Unlike the name-based variants, the start
 * point is an object reference, so it is checked for None and for null rather than for an empty
 * name. The created object can be returned to the FSM, and the action finishes within OnEnter on
 * every path.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 一次性的播放并连接攻击者与被攻击者之间特效
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class PlayLineEffectOnceWithLinkDummyObjectAndCharacter : SkillActionInterface
    {
        /// <summary>
        /// 特效名称
        /// </summary>
        [Tooltip("特效名称")]
        public FsmString EffectName;

        /// <summary>
        /// 攻击者dummy
        /// </summary>
        [Tooltip("自身dummy物件")]
        public FsmGameObject DummyObject;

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

            // Validation order is effect name, dummy object, target ID, target dummy name. Any
            // missing or empty value finishes the action at once, with no effect and no return
            // value.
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
            if (DummyObject.IsNone)
            {
                Finish();

                return;
            }
            // A bound variable can still hold null, so the value is checked separately from
            // IsNone.
            if (null == DummyObject.Value)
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
            // Without a bound TimeLenght the context receives a lifetime of 0 seconds.
            if (false == TimeLenght.IsNone)
            {
                tempTimeLength = TimeLenght.Value;
            }
            // No context means no call; tempEffect stays null and is still stored below.
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempEffect = tempContext.PlayLineEffectOnceWithLinkDummyObjectToCharacter(EffectName.Value,
                                                                                          DummyObject.Value,
                                                                                          TargetID.Value,
                                                                                          TargetDummyName.Value,
                                                                                          tempTimeLength,
                                                                                          KeepAlive.Value);
            }
            // The result, or null, replaces GameObjectRefence only when that variable is bound.
            // KeepAlive.Value was forwarded without an IsNone check.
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
