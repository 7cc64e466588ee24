/*
 * Plays a one-shot effect at a position through the buff controller context, then turns the
 * spawned object toward a target point with Transform.LookAt. Position, look point, duration and
 * scale are resolved first. The effect is then spawned, rotated if it exists, and optionally
 * written to an output variable before the action finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效，并设置特效的旋转")]
    public class BuffPlayEffectOnceWithLookTo : BuffActionInterface
    {
        [Tooltip("特效释放坐标")]
        [RequiredField]
        public FsmVector3 Position;

        [Tooltip("特效朝向目标点")]
        [RequiredField]
        public FsmVector3 LookPosition;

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
            // Each of these defaults is used when its FSM field is None: duration 0, position and
            // look point at the origin.
            float lenght = 0;
            Vector3 point = Vector3.zero;
            GameObject gameObject = null;
            Vector3 lookpoint = Vector3.zero;

            // A None, null or empty effect name finishes at once, leaving the output variable as
            // it was.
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

            // An unset Position spawns the effect at the origin.
            if (!Position.IsNone)
            {
                point = Position.Value;
            }

            if (!TimeLenght.IsNone)
            {
                lenght = TimeLenght.Value;
            }

            // An unset LookPosition leaves lookpoint at the origin, so the effect is turned to
            // face Vector3.zero.
            if (!LookPosition.IsNone)
            {
                lookpoint = LookPosition.Value;
            }

            float scaleFactor = 1f;
            // Scale stays 1 unless a positive value is set, so 0 or negatives are ignored.
            if (!ScaleFactor.IsNone && ScaleFactor.Value > 0)
            {
                scaleFactor = ScaleFactor.Value;
            }

            var bccontext = this.GetBuffControllerContext();
            if (bccontext != null)
            {
                // gameObject stays null when no context is found.
                gameObject = bccontext.PlayEffectOnce(point, EffectName.Value, lenght, KeepAlive.Value, scaleFactor);
            }

            // The rotation is applied after spawning and only when an object came back. LookAt
            // points the transform's forward axis at lookpoint in world space.
            if (gameObject != null)
            {
                gameObject.transform.LookAt(lookpoint);
            }

            // Early exits skip this; otherwise a bound output receives the object, or null when
            // nothing was spawned.
            if (!GameObjectRefence.IsNone)
            {
                GameObjectRefence.Value = gameObject;
            }
            gameObject = null; 
            Finish();
        }
    }
}
