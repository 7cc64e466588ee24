/*
 * Plays a one-shot line effect between a start point and an end point through the buff controller
 * context, then optionally stores the spawned GameObject. Both endpoints must be set and the
 * effect name must be non-empty, or the action finishes without playing anything.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效")]
    public class BuffPlayLineEffectOnce : BuffActionInterface
    {
        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 StartPosition;

        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 EndPosition;

        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float lenght = 0;
            GameObject gameObject = null;

            // Unlike the single-point actions, which fall back to the origin, an unset endpoint
            // here ends the action.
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

            // A None, null or empty effect name also finishes with nothing played.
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
             
            // Duration stays 0 when TimeLenght is None.
            if (!TimeLenght.IsNone)
            {
                lenght = TimeLenght.Value;
            } 

            var bccontext = this.GetBuffControllerContext();
            if (bccontext != null)
            {
                // No scale factor is passed to this call, unlike in the point effect actions.
                gameObject = bccontext.PlayLineEffectOnce(StartPosition.Value, EndPosition.Value, EffectName.Value, lenght, KeepAlive.Value);
            }

            // A bound output gets the object, or null if the context was missing. Early exits
            // leave the output as it was.
            if (!GameObjectRefence.IsNone)
            {
                GameObjectRefence.Value = gameObject;
            }
            gameObject = null; 
            Finish();
        }
    }
}
