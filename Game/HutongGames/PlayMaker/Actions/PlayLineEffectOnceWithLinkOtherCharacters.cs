/*
 * PlayMaker skill action that plays a one-shot effect between two characters given by ID. It runs
 * from a named dummy on the shooter identified by ShooterID to a named dummy on the character
 * identified by TargetID. After validating the five strings it resolves an optional lifetime,
 * calls the skill controller context once, and optionally stores the created object. It finishes
 * inside OnEnter on every path.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 一次性的播放并连接攻击者与被攻击者之间特效
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class PlayLineEffectOnceWithLinkOtherCharacters : SkillActionInterface
    {
        /// <summary>
        /// 特效名称
        /// </summary>
        [Tooltip("特效名称")]
        public FsmString EffectName;

        /// <summary>
        /// 发射者ID
        /// </summary>
        [Tooltip("发射者ID")]
        public FsmString ShooterID;

        /// <summary>
        /// 发射者dummy
        /// </summary>
        [Tooltip("发射者dummy物件名称")]
        public FsmString ShooterDummyName;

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

            // Five strings are checked in order: effect name, shooter ID, shooter dummy, target
            // ID, target dummy. Each must be bound, non-null and non-empty, and the first failure
            // finishes the action without an effect.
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
            // The IDs are only checked for emptiness here; unlike EnableWeaponAttack, no
            // cCharacterManager.ValidUniqueIDStr check is made.
            if (ShooterID.IsNone)
            {
                Finish();

                return;
            }
            if (ShooterID.Value == null)
            {
                Finish();

                return;
            }
            if (ShooterID.Value == string.Empty)
            {
                Finish();

                return;
            }
            if (ShooterDummyName.IsNone)
            {
                Finish();

                return;
            }
            if (ShooterDummyName.Value == null)
            {
                Finish();

                return;
            }
            if (ShooterDummyName.Value == string.Empty)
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
            // Lifetime rule: a TimeLenght of None gives 0 seconds, and any bound value is passed
            // unchanged, e.g. 0.8 stays 0.8.
            if (false == TimeLenght.IsNone)
            {
                tempTimeLength = TimeLenght.Value;
            }
            // With a null context nothing is played, and the null tempEffect is still written
            // below.
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                // Shooter ID and dummy come before target ID and dummy, then lifetime, then
                // KeepAlive.Value, which is passed without an IsNone check.
                tempEffect = tempContext.PlayLineEffectOnceWithLinkOtherCharacters(EffectName.Value,
                                                                                  ShooterID.Value,
                                                                                  ShooterDummyName.Value,
                                                                                  TargetID.Value,
                                                                                  TargetDummyName.Value,
                                                                                  tempTimeLength,
                                                                                  KeepAlive.Value);
            }
            // GameObjectRefence is updated only if bound; the early exits above leave it
            // untouched.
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
