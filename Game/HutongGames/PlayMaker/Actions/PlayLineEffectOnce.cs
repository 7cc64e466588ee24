/*
 * PlayMaker skill action that plays the named effect once along the segment from StartPosition to
 * EndPosition through the skill controller context. It can store the created object in an FSM
 * variable. Inputs are validated first, the optional lifetime defaults to zero, and the result is
 * written back before the action finishes.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 播放一条线型特效
    /// 注意事项，特效需要与 起始点与终点的线型方向一至
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("一次性播放特效")]
    public class PlayLineEffectOnce : SkillActionInterface
    {
        /// <summary>
        /// 起始点
        /// </summary>
        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 StartPosition;

        /// <summary>
        /// 终止点
        /// </summary>
        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 EndPosition;

        /// <summary>
        /// 特效名称
        /// </summary>
        [Tooltip("特效名称")]
        public FsmString EffectName;

        /// <summary>
        /// 生存时间
        /// </summary>
        [Tooltip("特效持续时间。单位<秒>")]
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

            // Both points and a non-empty effect name are needed. Early exits finish without
            // touching GameObjectRefence, so that variable keeps its previous value.
            if (StartPosition.IsNone)
            {
                Finish();

                return;
            }
            if (EndPosition.IsNone)
            {
                Finish();

                return;
            }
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
            // A TimeLenght left as None passes 0 seconds to the context; a bound value is passed
            // unchanged, e.g. 1.5 stays 1.5.
            if (false == TimeLenght.IsNone)
            {
                tempTimeLength = TimeLenght.Value;
            }
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                tempEffect = tempContext.PlayLineEffectOnce(StartPosition.Value,
                                                           EndPosition.Value,
                                                           EffectName.Value,
                                                           tempTimeLength,
                                                           KeepAlive.Value);
            }
            // Written only when a variable is bound. If the context was null this stores null,
            // replacing any earlier reference.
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
