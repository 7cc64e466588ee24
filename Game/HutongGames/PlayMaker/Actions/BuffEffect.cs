/*
 * Buff actions that create, adjust and dispose of effect objects through the buff controller
 * context. Two creation actions pass a prefab name and a scale to the context (plain or animator
 * variant) and hand the returned GameObject back to an FSM variable. A third hands it to a named
 * variable of the owning FSM through PMHelper. The remaining three take an existing GameObject and
 * forward a playback speed, a destroy delay, or a maximum lifetime with a keep-alive flag. Each
 * does its work once in OnEnter and finishes immediately; a missing context turns the call into a
 * no-op.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 创建一个BuffEffect
    /// </summary>
    [Tooltip("创建Effect Object，并返回GameObject")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffCreateEffectObject : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;

        /// <summary>
        /// Optional, with no upper bound; only values above 0 are honoured.
        /// </summary>
        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [RequiredField]
        [Tooltip("返回值给GameObject.")]
        [ActionSection("返回值")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            GameObject go = null;

            // None, null and empty names are checked separately but all end the same way: finish
            // without contacting the context.
            if (ObjectName.IsNone)
            {
                base.Finish();
                return;
            }

            if (ObjectName.Value == null)
            {
                base.Finish();
                return;
            }

            if (ObjectName.Value == string.Empty)
            {
                base.Finish();
                return;
            }

            // Scale defaults to 1 and is replaced only by a strictly positive factor. For example,
            // ScaleFactor 2.5 gives 2.5, while 0, -1 or an unbound variable all give 1.
            float scale = 1.0f;
            if (!ScaleFactor.IsNone)
            {
                if (ScaleFactor.Value > 0)
                    scale = ScaleFactor.Value;
            }

            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                go = context.CreateEffectObject(ObjectName.Value, scale);
            }

            // The output is written only when it is bound and the context returned an object, so a
            // failed creation leaves any earlier reference in place.
            if (!GameObjectRefence.IsNone)
            {
                if (go != null)
                {
                    GameObjectRefence.Value = go;
                }
            }

            go = null;
            
            base.Finish();
        }
    }

    /// <summary>
    /// 创建一个BuffEffect
    /// </summary>
    [Tooltip("创建Effect Object，并返回GameObject")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffCreateAnimationEffectObject : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [RequiredField]
        [Tooltip("返回值给GameObject.")]
        [ActionSection("返回值")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            GameObject go = null;

            if (ObjectName.IsNone)
            {
                base.Finish();
                return;
            }

            if (ObjectName.Value == null)
            {
                base.Finish();
                return;
            }

            if (ObjectName.Value == string.Empty)
            {
                base.Finish();
                return;
            }

            // Same scale rule as BuffCreateEffectObject: non-positive or None falls back to 1.
            float scale = 1.0f;
            if (!ScaleFactor.IsNone)
            {
                if (ScaleFactor.Value > 0)
                    scale = ScaleFactor.Value;
            }

            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                // Differs from BuffCreateEffectObject only in calling the context's animator
                // variant; the result handling below is identical.
                go = context.CreateAnimatorEffectObject(ObjectName.Value, scale);
            }

            if (!GameObjectRefence.IsNone)
            {
                if (go != null)
                {
                    GameObjectRefence.Value = go;
                }
            }

            go = null;

            base.Finish();
        }
    }

    /// <summary>
    /// 创建一个BuffEffect
    /// </summary>
    [Tooltip("创建Effect Object，并自动关联到调用者内部给定名称的GameObject变量上。如果没有对应名称的GameObject，则不进行关联")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffCreateEffectObjectAssignToNamedValue : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        /// <summary>
        /// Names a GameObject variable on this action's own FSM. It is optional: leaving it None or
        /// empty still creates the effect but stores it nowhere.
        /// </summary>
        [Tooltip("内部GameObject名称")]
        public FsmString GameObjectName;

        public override void OnEnter()
        {
            GameObject go = null;

            if (ObjectName.IsNone)
            {
                base.Finish();
                return;
            }

            if (ObjectName.Value == null)
            {
                base.Finish();
                return;
            }

            if (ObjectName.Value == string.Empty)
            {
                base.Finish();
                return;
            }

            float scale = 1.0f;
            if (!ScaleFactor.IsNone)
            {
                if (ScaleFactor.Value > 0)
                    scale = ScaleFactor.Value;
            }


            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                go = context.CreateEffectObject(ObjectName.Value, scale);
            }

            // Assignment needs a bound, non-empty name and a returned object; failing any of these
            // leaves the created object unreferenced by the FSM.
            if (!GameObjectName.IsNone)
            {
                if (GameObjectName.Value != null && GameObjectName.Value != string.Empty)
                {
                    if (go != null)
                    {
                        // The owner is cast with as, so an owner that is not a PlayMakerFSM is
                        // passed on as null.
                        PMHelper.SetFsmParamter(base.Fsm.Owner as PlayMakerFSM, GameObjectName.Value, go);
                    }
                }
            }

            base.Finish();
        }
    }

    /// <summary>
    /// 设置动画特效的播放速度
    /// </summary>
    [Tooltip("销毁指定的Effect Object")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffAnimatorEffectSpeed : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject EffectObject;

        [Tooltip("")]
        public FsmFloat EffectSpeed;


        public override void OnEnter()
        {
            // Speed starts at 0, so an unbound EffectSpeed still calls the context, sending 0.
            float speed = 0.0f;

            if (EffectObject.IsNone)
            {
                base.Finish();
                return;
            }

            // Both an unbound variable and one holding a destroyed or unassigned object stop here,
            // because UnityEngine.Object equality treats destroyed objects as null.
            if (EffectObject.Value == null)
            {
                base.Finish();
                return;
            }

            if (!EffectSpeed.IsNone)
            {
                speed = EffectSpeed.Value;
            }

            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                // The GameObject and speed go to the context as they are; what the speed means is
                // decided there.
                context.SetAnimatorEffectSpeed(EffectObject.Value, speed);
            }

            base.Finish();
        }
    }

    /// <summary>
    /// 销毁一个BuffEffect
    /// </summary>
    [Tooltip("销毁指定的Effect Object")]
    [ActionCategory("@ARPG_Action_Buff")]
    public class BuffDestoryEffectObject : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject EffectObject;

        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;


        public override void OnEnter()
        {
            // Delay defaults to 0 seconds when DelayTime is unbound; negative values are passed on
            // unchanged.
            float delayTime = 0.0f;

            if (EffectObject.IsNone)
            {
                base.Finish();
                return;
            }

            if (EffectObject.Value == null)
            {
                base.Finish();
                return;
            }

            if (!DelayTime.IsNone)
            {
                delayTime = DelayTime.Value;
            }

            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                context.DeleteEffectObject(EffectObject.Value, delayTime);
            }

            base.Finish();
        }
    }

    /// <summary>
    /// 销毁指定的EFX
    /// </summary>
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("设置Effect Object延迟自动销毁")]
    public class BuffAutoDestoryEffectObject : BuffActionInterface
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject EffectObject;

        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;

        /// <summary>
        /// Read directly with no None check, so an unbound flag still passes its stored value.
        /// </summary>
        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        public override void OnEnter()
        {
            // Same defaulting as BuffDestoryEffectObject: an unbound DelayTime gives 0.
            float delayTime = 0.0f;

            if (EffectObject.IsNone)
            {
                base.Finish();
                return;
            }

            if (EffectObject.Value == null)
            {
                base.Finish();
                return;
            }

            if (!DelayTime.IsNone)
            {
                delayTime = DelayTime.Value;
            }

            BuffControllerContext context = GetBuffControllerContext();
            if (context != null)
            {
                context.SetEffectObjectMaxAliveTime(EffectObject.Value, delayTime, KeepAlive.Value);
            }

            base.Finish();
        }
    }
}
