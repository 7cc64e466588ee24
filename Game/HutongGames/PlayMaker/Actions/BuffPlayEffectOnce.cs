/*
 * Plays a one-shot effect at a world position through the buff controller context, passing
 * duration, scale and the KeepAlive flag, and can hand back the spawned GameObject. Inputs are
 * normalised in OnEnter, the context is called at most once, and the action finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效")]
    public class BuffPlayEffectOnce : BuffActionInterface
    {
        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 Position;

        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float lenght = 0;
            Vector3 point = Vector3.zero;
            // The output is cleared first, so an early exit or missing context leaves it null
            // rather than holding an object from an earlier run.
            GameObjectRefence.Value = null;

            // A None, null or empty effect name finishes with nothing played.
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

            // An unset Position falls back to the origin.
            if (!Position.IsNone)
            {
                point = Position.Value;
            }

            // Duration defaults to 0 when TimeLenght is None.
            if (!TimeLenght.IsNone)
            {
                lenght = TimeLenght.Value;
            }

            float scaleFactor = 1f;
            // A non-positive or unset scale becomes 1; for example 0.5 is kept and 0 is replaced
            // by 1.
            if (!ScaleFactor.IsNone && ScaleFactor.Value > 0)
            {
                scaleFactor = ScaleFactor.Value;
            }

            var bccontext = this.GetBuffControllerContext();
            if (bccontext != null)
            {
                // Both branches make the same call, and the returned object is only stored when an
                // output variable is bound.
                if (GameObjectRefence.IsNone)
                {
                    bccontext.PlayEffectOnce(point, EffectName.Value, lenght, KeepAlive.Value, scaleFactor);
                }
                else
                {
                    GameObjectRefence.Value = bccontext.PlayEffectOnce(point, EffectName.Value, lenght, KeepAlive.Value, scaleFactor);
                }
            }

            // Finish runs on every path, so the action completes within OnEnter.
            Finish();
        }
    }
}
