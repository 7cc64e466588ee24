/*
 * Defines PlayMaker actions that drive skill effects through the skill controller context returned
 * by GetSkillControllerContext. Each action does all its work in OnEnter: it reads its Fsm
 * variables, uses defaults for unset values, makes one context call, and calls Finish on every
 * path, so it completes in the frame it starts. Spawning actions play a named effect at a
 * position, orient it by a rotation, a flattened point pair or a look-at point, and can write the
 * spawned object back to a variable. Control actions pause, stop, stop emission of, or resume an
 * existing effect object. Shooting actions launch an existing effect object along straight,
 * tracing or control-vector paths, and some store a returned dummy name. Two creation actions
 * build a line effect object from a prefab name and store it in a variable.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Plays a named effect once at a position, then sets its rotation on the returned object. If
    /// the effect name is None, null or empty, the action finishes at once without spawning
    /// anything and leaves GameObjectRefence untouched.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill"), Tooltip("一次性播放特效，并设置特效的旋转")]
    public class PlayEffectOnceWithRotateTo : SkillActionInterface
    {
        [RequiredField,Tooltip("特效释放坐标")]
        public FsmVector3 Position;
        [RequiredField, Tooltip("特效旋转")]
        public FsmQuaternion Rotation;
        [Tooltip("特效名称")]
        public FsmString EffectName;
        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;
        [Tooltip("特效持续时间。单位<秒>")]
        public FsmBool UseSkillLifeTime;
		[Tooltip("特效缩放系数")]
		public FsmFloat ScaleFactor;
        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;
        [ActionSection("返回值"), Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            // Defaults for variables set to None: zero duration, the world origin as position, and
            // identity rotation.
            float timeLenght = 0;
            var targetPos = Vector3.zero;
            GameObject effectObject = null;
            var rotataion = Quaternion.identity;
            // Three separate exits for a None, null or empty name. Any of them skips the context
            // call entirely.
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
            if (!Position.IsNone)
                targetPos = Position.Value;
            if (!TimeLenght.IsNone)
                timeLenght = TimeLenght.Value;
            if (!Rotation.IsNone)
                rotataion = Rotation.Value;
			// Scale starts at 1 and is replaced only by a positive value. ScaleFactor 0 or -2
			// yields 1; ScaleFactor 1.5 yields 1.5.
			float scaleFactor = 1;
			if (!ScaleFactor.IsNone && ScaleFactor.Value > 0)
				scaleFactor = ScaleFactor.Value;
            var context = GetSkillControllerContext();
            if (context != null)
                effectObject = context.PlayEffectOnceAtPosition(targetPos, EffectName.Value, timeLenght, KeepAlive.Value, scaleFactor,UseSkillLifeTime.Value);
            // The rotation is applied after spawning, as localRotation. For an effect with a
            // parent it is relative to the parent's rotation; for a root object it equals the
            // world rotation.
            if (effectObject != null)
                effectObject.transform.localRotation = rotataion;
            // Written even when effectObject is null, so an object stored by an earlier run is
            // cleared when this run spawns nothing.
            if (!GameObjectRefence.IsNone)
                GameObjectRefence.Value = effectObject;

            effectObject = null;
            Finish();
        }
    }

    /// <summary>
    /// Plays a named effect once and passes the context two points that set its direction. The
    /// rotation itself is computed by the context, not here. Name checks match
    /// PlayEffectOnceWithRotateTo.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill"), Tooltip("一次性播放特效，并设置特效的旋转")]
    public class PlayEffectOnceWithDirectionBy : SkillActionInterface
    {
        [RequiredField, Tooltip("特效释放坐标")]
        public FsmVector3 Position;
        [RequiredField, Tooltip("特效方向基准点")]
        public FsmVector3 LookAtPosition;
        [RequiredField, Tooltip("特效朝向目标点")]
        public FsmVector3 LookToPosition;
        [Tooltip("特效名称")]
        public FsmString EffectName;
        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;
		[Tooltip("特效缩放系数")]
		public FsmFloat ScaleFactor;
        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;
        [ActionSection("返回值"), Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float timeLenght = 0;
            var targetPos = Vector3.zero;
            GameObject effectObject = null;
            // lookAt defaults to the origin and lookTo to (0,0,1). With both variables None the
            // pair still differs, giving a +z direction.
            Vector3 lookAt = Vector3.zero;
            Vector3 lookTo = Vector3.forward;
            if(EffectName.IsNone)
            {
                Finish();
                return;
            }
            if(EffectName.Value == null)
            {
                Finish();
                return;
            }
            if(EffectName.Value == string.Empty)
            {
                Finish();
                return;
            }
            if (!Position.IsNone)
                targetPos = Position.Value;
            if (!TimeLenght.IsNone)
                timeLenght = TimeLenght.Value;
            if (!LookToPosition.IsNone)
                lookTo = LookToPosition.Value;
            if (!LookAtPosition.IsNone)
                lookAt = LookAtPosition.Value;
            // Both points are flattened onto the horizontal plane after defaults are applied, so
            // height never reaches the context. For example, lookAt (1,5,0) and lookTo (4,2,4) are
            // passed as (1,0,0) and (4,0,4).
            lookAt.y = 0;
            lookTo.y = 0;
			float scaleFactor = 1;
			if (!ScaleFactor.IsNone && ScaleFactor.Value > 0)
				scaleFactor = ScaleFactor.Value;
            var context = GetSkillControllerContext();
            if (context != null)
                effectObject = context.PlayEffectOnceWithDirectionBy(targetPos, lookAt, lookTo, EffectName.Value, timeLenght, KeepAlive.Value, scaleFactor);
            // As in the rotation variant, null is written here when nothing was spawned.
            if (!GameObjectRefence.IsNone)
                GameObjectRefence.Value = effectObject;
            effectObject = null;
            Finish();
        }
    }

    /// <summary>
    /// Plays a named effect once at a position, then turns it to face a world point with
    /// Transform.LookAt. Name checks and defaults match PlayEffectOnceWithRotateTo.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill"), Tooltip("一次性播放特效，并设置特效的旋转")]
    public class PlayEffectOnceWithLookTo : SkillActionInterface
    {
        [RequiredField, Tooltip("特效释放坐标")]
        public FsmVector3 Position;
        [RequiredField, Tooltip("特效朝向目标点")]
        public FsmVector3 LookPosition;
        [Tooltip("特效名称")]
        public FsmString EffectName;
        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;
        [Tooltip("特效持续时间。单位<秒>")]
        public FsmBool UseSkillLifeTime;
        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;
        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;
        [ActionSection("返回值"), Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float timeLenght = 0;
            var targetPos = Vector3.zero;
            GameObject effectObject = null;
            // When LookPosition is None, lookPos stays at the world origin, so the effect turns
            // toward the origin.
            var lookPos = Vector3.zero;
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
            if (!Position.IsNone)
                targetPos = Position.Value;
            if (!TimeLenght.IsNone)
                timeLenght = TimeLenght.Value;
            if (!LookPosition.IsNone)
                lookPos = LookPosition.Value;
            float scaleFactor = 1;
            if (!ScaleFactor.IsNone && ScaleFactor.Value > 0)
                scaleFactor = ScaleFactor.Value;
            var context = GetSkillControllerContext();
            if (context != null)
                effectObject = context.PlayEffectOnceAtPosition(targetPos, EffectName.Value, timeLenght, KeepAlive.Value, scaleFactor,UseSkillLifeTime.Value);
            // LookAt points the object's forward (z) axis at lookPos in world space, using world
            // up. This replaces any rotation set at spawn. For example, an effect at (0,0,0) with
            // lookPos (0,0,5) ends up facing +z.
            if (effectObject != null)
                effectObject.transform.LookAt(lookPos);
            if (!GameObjectRefence.IsNone)
                GameObjectRefence.Value = effectObject;

            effectObject = null;
            Finish();
        }
    }

    /// <summary>
    /// Pauses an existing effect object through the context. An EffectObject that is None or null
    /// ends the action without a context call.
    /// </summary>
    [Tooltip(""), ActionCategory("@ARPG_Action_Skill")]
    public class SkillPauseEffect : SkillActionInterface
    {
        [RequiredField, Tooltip("")]
        public FsmGameObject EffectObject;

        public override void OnEnter()
        {
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            // GameObject uses UnityEngine.Object's == overload, so an object already destroyed
            // also takes this exit.
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
                context.PauseEffect(EffectObject.Value);
            Finish();
        }
    }

    /// <summary>
    /// Stops an existing effect object through the context. Its guards match SkillPauseEffect.
    /// </summary>
    [Tooltip(""), ActionCategory("@ARPG_Action_Skill")]
    public class SkillStopEffect : SkillActionInterface
    {
        [RequiredField, Tooltip("")]
        public FsmGameObject EffectObject;

        public override void OnEnter()
        {
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
                context.StopEffect(EffectObject.Value);
            Finish();
        }
    }

    /// <summary>
    /// Asks the context to stop emission on an existing effect object. Its guards match
    /// SkillPauseEffect.
    /// </summary>
    [Tooltip(""), ActionCategory("@ARPG_Action_Skill")]
    public class SkillStopEmission : SkillActionInterface
    {
        [RequiredField, Tooltip("")]
        public FsmGameObject EffectObject;

        public override void OnEnter()
        {
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
                context.StopEmission(EffectObject.Value);
            Finish();
        }
    }

    /// <summary>
    /// Resumes an effect object through the context, as the counterpart to SkillPauseEffect. Its
    /// guards are the same.
    /// </summary>
    [Tooltip(""), ActionCategory("@ARPG_Action_Skill")]
    public class SkillResumeEffect : SkillActionInterface
    {
        [RequiredField, Tooltip("")]
        public FsmGameObject EffectObject;

        public override void OnEnter()
        {
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
                context.ResumeEffect(EffectObject.Value);
            Finish();
        }
    }

    /// <summary>
    /// Launches an existing effect object through
    /// DirectFlyEffectObjectFromShootDummyObjectTraceToTarget. It passes the speed, target id,
    /// dummy name and trace rotate speed. Nothing is launched unless the object is set and both
    /// strings are non-empty.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("NormalEffectObjec")]
    public class ShootNormalEffectObjectFromShootDummyTraceToTarget : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("目标")]
        public FsmString DummyObjectName;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;
        public override void OnEnter()
        {
            // Default speed, used whenever Speed is None or not positive.
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            // The null check and IsNullOrEmpty both end the action. A target id of "" exits here
            // just as null does.
            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (DummyObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(DummyObjectName.Value))
            {
                Finish();
                return;
            }
            // Speed None, 0 or -4 leaves speed at 1; Speed 12 passes 12.
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            if (context != null)
                context.DirectFlyEffectObjectFromShootDummyObjectTraceToTarget(EffectObject.Value, speed, TargetID.Value, DummyObjectName.Value,TraceMaxRotateSpeed.Value);
            Finish();
        }
    }
   
    /// <summary>
    /// Takes the same inputs and guards as the previous action but calls
    /// DirectFlyEffectObjectTraceToTarget on the context.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射NormalEffectObject")]
    public class ShootNormalEffectObjectTraceToTarget : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("目标")]
        public FsmString DummyObjectName;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;
        public override void OnEnter()
        {
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (DummyObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(DummyObjectName.Value))
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            if (context != null)
                context.DirectFlyEffectObjectTraceToTarget(EffectObject.Value, speed, TargetID.Value, DummyObjectName.Value, TraceMaxRotateSpeed.Value);
            Finish();
        }
    }

    /// <summary>
    /// Launches an effect object to trace a target without a dummy name input. It stores the dummy
    /// name string returned by the context.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill"), Tooltip("发射NormalEffect")]
    public class ShootNormalEffectObjectTraceToTargetNearestHitDummy : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;
        [ActionSection("返回值")]
        [RequiredField, Tooltip("Nearest Hit Dummy Name")]
        public FsmString NearestHitDummyName;
        public override void OnEnter()
        {
            // Speed defaults to 1 and takes Speed only when it is positive.
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            // NearestHitDummyName holds the context's returned string, or an empty string when
            // there is no context. Early exits above leave its previous value unchanged.
            if (context != null)
                NearestHitDummyName.Value = context.DirectFlyEffectObjectTraceToTargetNearestHitDummy(EffectObject.Value, speed, TargetID.Value, TraceMaxRotateSpeed.Value);
            else
                NearestHitDummyName.Value = string.Empty;
            Finish();
        }
    }

    /// <summary>
    /// Launches an effect object from a named start dummy through the context. Only the object and
    /// StartDummyName are validated.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill"), Tooltip("发射NormalEffect")]
    public class ShootNormalEffectObjectFromSpecialDummyObject : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("")]
        public FsmBool UseSkillEffectPar1;
        [Tooltip("")]
        public FsmString StartDummyName;
        [Tooltip("")]
        public FsmVector3 Offset;
        [Tooltip("")]
        public FsmVector3 LocalAngleDelta;
        public override void OnEnter()
        {
            // Default speed, replaced only by a positive Speed.
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (StartDummyName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(StartDummyName.Value))
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            // Offset, LocalAngleDelta and UseSkillEffectPar1 are read through .Value with no
            // IsNone checks and passed unchanged.
            var context = GetSkillControllerContext();
            if (context != null)
                context.DirectFlyEffectObjectFromSpecialDummyObject(EffectObject.Value, speed, StartDummyName.Value, Offset.Value, LocalAngleDelta.Value, UseSkillEffectPar1.Value);
            Finish();
        }
    }

    /// <summary>
    /// Launches from a start dummy while tracing a target, so it needs three non-empty strings. The
    /// first failing check, taken in the order below, ends the action.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射NormalEffectObject")]
    public class ShootNormalEffectObjectFromSpecialDummyObjectTraceToTarget : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("")]
        public FsmString StartDummyName;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("")]
        public FsmString DummyObjectName;
        [Tooltip("")]
        public FsmVector3 Offset;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;
        public override void OnEnter()
        {
            // Speed defaults to 1 and takes Speed only when it is positive.
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (DummyObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(DummyObjectName.Value))
            {
                Finish();
                return;
            }
            if (StartDummyName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(StartDummyName.Value))
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            // Argument order: object, speed, start dummy, target id, dummy name, offset, then
            // TraceMaxRotateSpeed. Offset and the rotate speed are not validated.
            if (context != null)
                context.DirectFlyEffectObjectFromSpecialDummyObjectTraceToTarget(EffectObject.Value, speed,StartDummyName.Value, TargetID.Value, DummyObjectName.Value, Offset.Value, TraceMaxRotateSpeed.Value);
            Finish();
        }
    }


    /// <summary>
    /// Flies an effect object toward a fixed world position through the context. Only the object is
    /// validated.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射NormalEffectObject")]
    public class ShootNormalEffectObjectToTarget : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmVector3 TargetPosition;
        public override void OnEnter()
        {
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            // TargetPosition.Value is passed even when the variable is None.
            var context = GetSkillControllerContext();
            if (context != null)
                context.DirectFlyEffectObjectFromShootDummyObjectToTarget(EffectObject.Value, speed, TargetPosition.Value);
            Finish();
        }
    }

    /// <summary>
    /// Flies an effect object from an explicit shoot position to a target position. Both vectors
    /// are passed without IsNone checks.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射NormalEffectObject")]
    public class ShootNormalEffectObjectFromPositonToTarget : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmVector3 ShootPosition;
        [Tooltip("目标")]
        public FsmVector3 TargetPosition;
        public override void OnEnter()
        {
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            if (context != null)
                context.DirectFlyEffectObjectFromShootDummyObjectFromPositionToTarget(EffectObject.Value, speed,ShootPosition.Value , TargetPosition.Value);
            Finish();
        }
    }

    /// <summary>
    /// Launches an effect object along a path defined by start and target positions plus a control
    /// delta factor vector for each. All four vectors go to the context unchecked.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射NormalEffectObject")]
    public class ShootNormalEffectObjectFromPositonToTargetByBeizerPath : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("")]
        public FsmVector3 StartPosition;
        [Tooltip("")]
        public FsmVector3 StartControlDeltaFactor;
        [Tooltip("目标")]
        public FsmVector3 TargetPosition;
        [Tooltip("目标")]
        public FsmVector3 TargetControlDeltaFactor;
        public override void OnEnter()
        {
            // Default speed, replaced only by a positive Speed.
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.DirectFlyEffectObjectFromPositionToTargetPositionByBeizerPath(EffectObject.Value, speed, StartPosition.Value, StartControlDeltaFactor.Value, TargetPosition.Value, TargetControlDeltaFactor.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// Launches along a path defined by the same four vectors, adding a switch trace angle, a trace
    /// target id and a trace rotate speed. It stores the dummy name string returned by the context.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射NormalEffectObject")]
    public class ShootNormalEffectObjectByBeizerPathAndTraceTargetNearestHitDummy: SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("")]
        public FsmVector3 StartPosition;
        [Tooltip("")]
        public FsmVector3 StartControlDeltaFactor;
        [Tooltip("目标")]
        public FsmVector3 TargetPosition;
        [Tooltip("目标")]
        public FsmVector3 TargetControlDeltaFactor;
        [Tooltip("")]
        public FsmFloat SwitchTraceAngle;
        [Tooltip("")]
        public FsmString TraceTargetID;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;
        [ActionSection("返回值")]
        [RequiredField, Tooltip("Nearest Hit Dummy Name")]
        public FsmString NearestHitDummyName;
        public override void OnEnter()
        {
            // Speed defaults to 1 and takes Speed only when it is positive.
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // TraceTargetID is passed without the empty-string check that the TraceToTarget
                // actions apply. When there is no context, the else branch stores an empty string.
                NearestHitDummyName.Value = context.DirectFlyEffectObjectByBeizerPathAndTraceTargetNearestDummy(EffectObject.Value, speed, StartPosition.Value, StartControlDeltaFactor.Value, TargetPosition.Value,TargetControlDeltaFactor.Value, SwitchTraceAngle.Value ,TraceTargetID.Value, TraceMaxRotateSpeed.Value);
            }
            else
                NearestHitDummyName.Value = string.Empty;
            Finish();
        }
    }

    /// <summary>
    /// Same path inputs as the previous action plus an explicit DummyName. It returns nothing, so
    /// no variable is written.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射NormalEffectObject")]
    public class ShootNormalEffectObjectByBeizerPathAndTraceTargetSpecialDummy : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object")]
        public FsmGameObject EffectObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("")]
        public FsmVector3 StartPosition;
        [Tooltip("")]
        public FsmVector3 StartControlDeltaFactor;
        [Tooltip("目标")]
        public FsmVector3 TargetPosition;
        [Tooltip("目标")]
        public FsmVector3 TargetControlDeltaFactor;
        [Tooltip("")]
        public FsmFloat SwitchTraceAngle;
        [Tooltip("")]
        public FsmString TraceTargetID;
        [Tooltip("")]
        public FsmString DummyName;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;
        public override void OnEnter()
        {
            // Default speed, replaced only by a positive Speed.
            float speed = 1;
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }
            if (!Speed.IsNone)
                if (Speed.Value > 0)
                    speed = Speed.Value;
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.DirectFlyEffectObjectByBeizerPathAndTraceTargetSpecialDummy(EffectObject.Value, speed, StartPosition.Value, StartControlDeltaFactor.Value, TargetPosition.Value, TargetControlDeltaFactor.Value, SwitchTraceAngle.Value, TraceTargetID.Value,DummyName.Value, TraceMaxRotateSpeed.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// Creates a line effect object from a prefab name through the context and returns it in a
    /// required variable. A None, null or empty name ends the action before the context is called.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("创建Effect Object，并返回GameObject")]
    public class CreateLineEffectObject : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;
        [ActionSection("返回值"), Tooltip("返回值给GameObject."), RequiredField]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            GameObject obj = null;
            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
                obj = context.CreateLineEffectObject(ObjectName.Value);
            // GameObjectRefence is assigned only when an object was created. If creation fails or
            // there is no context, it keeps its previous value, unlike the spawn actions, which
            // write null.
            if (!GameObjectRefence.IsNone && obj != null)
                GameObjectRefence.Value = obj;
            obj = null;
            Finish();
        }
    }

    /// <summary>
    /// Creates a line effect object and stores it in the owning FSM's variable named by
    /// GameObjectName, using PMHelper.SetFsmParamter.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("创建Effect Object，并自动关联到调用者内部给定名称的GameObject变量上。如果没有对应名称的GameObject，则不进行关联")]
    public class CreateLineEffectObjectAssignToNamedValue : SkillActionInterface
    {
        [RequiredField, Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;
        [Tooltip("内部GameObject名称")]
        public FsmString GameObjectName;

        public override void OnEnter()
        {
            GameObject obj = null;
            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
                obj = context.CreateLineEffectObject(ObjectName.Value);
            // Storing requires a non-empty variable name and a created object. Otherwise any
            // object that was created is not stored by this action.
            if (!GameObjectName.IsNone && GameObjectName.Value != null && GameObjectName.Value != string.Empty)
                if (obj != null)
                    PMHelper.SetFsmParamter(Fsm.Owner as PlayMakerFSM,GameObjectName.Value, obj);
            Finish();
        }
    }
}
