/*
 * PlayMaker FSM actions that let a skill state machine launch attack objects, pick targets, read
 * positions, run area hit checks and apply skill effects to friends. Most of them read their
 * inspector-set Fsm variables and pass them to one method of the SkillControllerContext returned
 * by GetSkillControllerContext. Every OnEnter checks its inputs, makes at most one context call
 * when a context is available, and calls Finish on every path, so each action completes in the
 * frame it is entered. An input that fails a check, or a missing context, makes the action finish
 * without effect, and output variables then keep their previous values except where noted. Several
 * area actions turn a 3D point into a 2D ground point by taking its x and z before handing it to
 * the context.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    #region ShootAttackObject attack right object
    /// <summary>
    /// Launches an attack object from a named dummy on one entity toward a named dummy on a target
    /// entity. It is the only shoot action that requires all four identifier strings to be
    /// non-empty before calling the context; ErrorPos, Offset and TraceMaxRotateSpeed are passed on
    /// without checks.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectFromSpecialEntitySpecialDummyObjectTraceToTarget : SkillActionInterface
    {
        /// <summary>
        /// The object handed to the context to fly; a None variable or a null value ends the action
        /// with no launch.
        /// </summary>
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject = null;

        /// <summary>
        /// Optional; only a value above zero replaces the default speed of 1.0 used in OnEnter.
        /// </summary>
        [Tooltip("速度")]
        public FsmFloat Speed;

        /// <summary>
        /// Identifier of the entity the flight starts from; must be non-empty or nothing is
        /// launched.
        /// </summary>
        [Tooltip("")]
        public FsmString StartEntityIDStr;

        /// <summary>
        /// Dummy name on the start entity; rejected when null or empty.
        /// </summary>
        [Tooltip("")]
        public FsmString StartDummyName = null;

        /// <summary>
        /// Passed unchanged as the fifth argument; this action neither validates nor interprets it.
        /// </summary>
        [Tooltip("")]
        public FsmVector3 ErrorPos;

        [Tooltip("目标")]
        public FsmString TargetID;

        /// <summary>
        /// Dummy name on the target entity; rejected when null or empty.
        /// </summary>
        [Tooltip("")]
        public FsmString DummyObjectName = null;

        /// <summary>
        /// Passed unchanged to the context, like ErrorPos.
        /// </summary>
        [Tooltip("")]
        public FsmVector3 Offset;

        /// <summary>
        /// Forwarded as-is, with no range check here.
        /// </summary>
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;

        public override void OnEnter()
        {
            // Fallback speed: it stays 1.0 unless Speed is set and positive, e.g. Speed 0 or -2
            // gives 1.0, while Speed 3.5 gives 3.5.
            float speedValue = 1.0f;

            // Each guard below finishes the action without launching anything; none of them has
            // side effects, so a failed guard leaves every variable as it was.
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }

            if (null == AttackObject.Value)
            {
                Finish();
                return;
            }

            // A null TargetID is turned away here, before the combined null-or-empty test further
            // down.
            if (null == TargetID.Value)
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty( StartEntityIDStr.Value))
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }

            if (null == DummyObjectName.Value)
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(DummyObjectName.Value))
            {
                Finish();
                return;
            }

            if (null == StartDummyName.Value)
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(StartDummyName.Value))
            {
                Finish();
                return;
            }

            // Only a set, positive Speed overrides the fallback; a None Speed keeps 1.0 whatever
            // value it stores.
            if (false == Speed.IsNone)
            {
                if (Speed.Value > 0.0f)
                {
                    speedValue = Speed.Value;
                }
                
            }
           


            // With no context the launch is skipped but the action still finishes, so the FSM is
            // never left waiting.
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // The launch is this single call; the action keeps no reference to the object
                // afterwards, so what happens during flight is up to the context.
                skillControllerContext.DirectFlyEffectObjectFromSpecialEntitySpecialDummyObjectTraceToTarget(AttackObject.Value, speedValue, StartEntityIDStr.Value, StartDummyName.Value, ErrorPos.Value, TargetID.Value, DummyObjectName.Value, Offset.Value, TraceMaxRotateSpeed.Value);
            }


            // Finishing at once lets the state move on immediately; the flight does not keep this
            // action running.
            Finish();
        }
    }

    /// <summary>
    /// Flies the attack object toward a fixed world position; only the object and speed are
    /// checked, and the starting point is not an input of this action.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectToTarget : SkillActionInterface
    {
        [Tooltip("Attack Object")]
        [RequiredField]
        public FsmGameObject AttackObject = null;

        [Tooltip("速度")]
        public FsmFloat Speed;

        /// <summary>
        /// World-space destination, forwarded without validation.
        /// </summary>
        [Tooltip("目标")]
        public FsmVector3 TargetPosition;

       

        public override void OnEnter()
        {
            // Same fallback as the other shoot actions: 1.0 unless Speed is set and above zero.
            float speedValue = 1.0f;

            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }

            if (null == AttackObject.Value)
            {
                Finish();
                return;
            }

            if (false == Speed.IsNone)
            {
                if (Speed.Value > 0.0f)
                {
                    speedValue = Speed.Value;
                }
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // Only the object, the resolved speed and the destination reach the context.
                skillControllerContext.DirectFlyEffectObjectFromShootDummyObjectToTarget(AttackObject.Value, speedValue, TargetPosition.Value);
            }

            Finish();
        }

    }


    /// <summary>
    /// Same object and speed checks as ShootDynamicAttackObjectToTarget, but the FSM supplies both
    /// the launch point and the destination.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectFromPositonToTarget : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject = null;

        [Tooltip("速度")]
        public FsmFloat Speed;

        /// <summary>
        /// Launch point, passed as the third argument ahead of TargetPosition; neither vector is
        /// checked.
        /// </summary>
        [Tooltip("目标")]
        public FsmVector3 ShootPosition;

        [Tooltip("目标")]
        public FsmVector3 TargetPosition;


        public override void OnEnter()
        {
            // Fallback speed, replaced only by a set, positive Speed.
            float speedValue = 1.0f;

            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }

            if (null == AttackObject.Value)
            {
                Finish();
                return;
            }

            if (false == Speed.IsNone)
            {
                if (Speed.Value > 0.0f)
                {
                    speedValue = Speed.Value;
                }
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // Argument order is object, speed, launch point, destination.
                skillControllerContext.DirectFlyEffectObjectFromShootDummyObjectFromPositionToTarget(AttackObject.Value, speedValue, ShootPosition.Value, TargetPosition.Value);
            }

            Finish();
        }


    }

    /// <summary>
    /// Launches along a path given by two end points and two control deltas. Only the object and
    /// speed are checked; the four vectors are forwarded in start, start control, target, target
    /// control order.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectFromPositonToTargetByBeizerPath : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject = null;

        [Tooltip("速度")]
        public FsmFloat Speed;

        [Tooltip("")]
        public FsmVector3 StartPosition;

        /// <summary>
        /// Paired with StartPosition; passed right after it in the context call.
        /// </summary>
        [Tooltip("")]
        public FsmVector3 StartControlDeltaFactor;

        [Tooltip("目标")]
        public FsmVector3 TargetPosition;

        /// <summary>
        /// Paired with TargetPosition; passed right after it in the context call.
        /// </summary>
        [Tooltip("目标")]
        public FsmVector3 TargetControlDeltaFactor;

        public override void OnEnter()
        {
            // Fallback speed of 1.0, as in the other shoot actions.
            float speedValue = 1.0f;

            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }

            if (null == AttackObject.Value)
            {
                Finish();
                return;
            }

            if (false == Speed.IsNone)
            {
                if (Speed.Value > 0.0f)
                {
                    speedValue = Speed.Value;
                }
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // Keep the four vectors in this order, since each control delta follows its own
                // end point.
                skillControllerContext.DirectFlyEffectObjectFromPositionToTargetPositionByBeizerPath(AttackObject.Value, speedValue, StartPosition.Value, StartControlDeltaFactor.Value, TargetPosition.Value, TargetControlDeltaFactor.Value);
            }

            Finish();
        }


    }

    /// <summary>
    /// Takes the same path inputs as the plain curved launch, plus a trace switch angle, a trace
    /// target ID and a rotate speed. It is the only shoot action that writes a result: the dummy
    /// name returned by the context.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectByBeizerPathAndTraceTargetNearestHitDummy : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject = null;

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

        /// <summary>
        /// Forwarded as-is; no range check is done here, unlike HalfDegree in the sector attacks.
        /// </summary>
        [Tooltip("")]
        public FsmFloat SwitchTraceAngle;

        /// <summary>
        /// Not checked for null or empty here, unlike the IDs in the first shoot action.
        /// </summary>
        [Tooltip("")]
        public FsmString TraceTargetID;

        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;

        /// <summary>
        /// Output: receives the context's return value, or an empty string when no context is
        /// found; on the early exits above it keeps its previous value.
        /// </summary>
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("Nearest Hit Dummy Name")]
        public FsmString NearestHitDummyName;

        public override void OnEnter()
        {
            // Fallback speed of 1.0 unless Speed is set and positive.
            float speedValue = 1.0f;

            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }

            if (null == AttackObject.Value)
            {
                Finish();
                return;
            }

            if (false == Speed.IsNone)
            {
                if (Speed.Value > 0.0f)
                {
                    speedValue = Speed.Value;
                }
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // The output is assigned only after the launch call returns.
                NearestHitDummyName.Value = skillControllerContext.DirectFlyEffectObjectByBeizerPathAndTraceTargetNearestDummy(AttackObject.Value, speedValue, StartPosition.Value, StartControlDeltaFactor.Value, TargetPosition.Value, TargetControlDeltaFactor.Value, SwitchTraceAngle.Value, TraceTargetID.Value, TraceMaxRotateSpeed.Value);
            }
            else
            {
                // Clearing the output here keeps a name from an earlier run from being left in the
                // variable.
                NearestHitDummyName.Value = string.Empty;
            }

            Finish();
        }


    }

    /// <summary>
    /// Same path inputs as the nearest-dummy variant, but aims at the dummy named by DummyName and
    /// writes no result back.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectByBeizerPathAndTraceTargetSpecialDummy : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject = null;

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

        /// <summary>
        /// Forwarded without a null or empty check.
        /// </summary>
        [Tooltip("")]
        public FsmString DummyName;

        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;


        public override void OnEnter()
        {
            // Fallback speed of 1.0 unless Speed is set and positive.
            float speedValue = 1.0f;

            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }

            if (null == AttackObject.Value)
            {
                Finish();
                return;
            }

            if (false == Speed.IsNone)
            {
                if (Speed.Value > 0.0f)
                {
                    speedValue = Speed.Value;
                }
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // Ten arguments go to the context: the object, speed, the four path vectors, then
                // the trace angle, target ID, dummy name and rotate speed.
                skillControllerContext.DirectFlyEffectObjectByBeizerPathAndTraceTargetSpecialDummy(AttackObject.Value, speedValue, StartPosition.Value, StartControlDeltaFactor.Value, TargetPosition.Value, TargetControlDeltaFactor.Value, SwitchTraceAngle.Value, TraceTargetID.Value, DummyName.Value, TraceMaxRotateSpeed.Value);
            }


            Finish();
        }

    }

    /// <summary>
    /// Tells the context that an existing attack object hits one particular character. The target
    /// ID must be set, non-empty and accepted by cCharacterManager.ValidUniqueIDStr before any call
    /// is made.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class AttackObjectHitSpecialCharacter : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject = null;

        /// <summary>
        /// Identifier of the character to hit; see the checks in OnEnter.
        /// </summary>
        [Tooltip("")]
        public FsmString TargetID;

        public override void OnEnter()
        {
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }

            if (null == AttackObject.Value)
            {
                Finish();
                return;
            }

            // IsNone is tested before the string checks, so an unset variable is turned away
            // before its value is read.
            if (TargetID.IsNone)
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }

            // Whether an ID is acceptable is decided by cCharacterManager; a rejected ID finishes
            // silently without touching the attack object.
            if (false == cCharacterManager.ValidUniqueIDStr(TargetID.Value))
            {
                Finish();
                return;
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // Called only after every check above has passed and a context exists.
                skillControllerContext.SetDynamicAttackObjectHitSpecialCharacter(AttackObject.Value, TargetID.Value);
            }


            Finish();
        }


    }
    #endregion

    #region target
    /// <summary>
    /// Asks the context for an enemy target and writes its ID, its position and a success flag into
    /// FSM variables.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetMinAngelTargetByEnemy : SkillActionInterface
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("目标Position")]
        public FsmVector3 Position;

        [Tooltip("目标ID")]
        public FsmString TargetID;

        /// <summary>
        /// Receives the context method's boolean result.
        /// </summary>
        [Tooltip("调用结果")]
        public FsmBool IsSuccess;

        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                string targetIDStr;
                Vector3 position;

                // Position and TargetID are written from the out values whether or not the call
                // succeeded, so later states should branch on IsSuccess before using them. With no
                // context, all three outputs keep their previous values.
                IsSuccess.Value = skillControllerContext.GetMinAngelTargetByEnemy(out targetIDStr, out position);
                Position.Value = position;
                TargetID.Value = targetIDStr;
            }

            this.Finish();
        }
    }


    /// <summary>
    /// Same output handling as GetMinAngelTargetByEnemy; only the context method called differs.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetFarMinAngelTargetByEnemy : SkillActionInterface
    {

        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("目标Position")]
        public FsmVector3 Position;

        [Tooltip("目标ID")]
        public FsmString TargetID;

        [Tooltip("调用结果")]
        public FsmBool IsSuccess;

        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                string targetIDStr;
                Vector3 position;

                // As in the previous action, Position and TargetID are overwritten even when
                // IsSuccess comes back false.
                IsSuccess.Value = skillControllerContext.GetFarMinAngelTargetByEnemy(out targetIDStr, out position);
                Position.Value = position;
                TargetID.Value = targetIDStr;
            }

            this.Finish();
        }
    }

    /// <summary>
    /// Writes the position returned by the context; unlike the two previous actions it reports no
    /// success flag or target ID.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillGetEnemyTargetDependAngleAndSkillDistanceCondition : SkillActionInterface
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("目标Position")]
        public FsmVector3 Position;


        public override void OnEnter()
        {
            // A None output leaves nowhere to store the result, so the query is skipped.
            if (this.Position.IsNone)
            {
                this.Finish();
                return;
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                Vector3 position;

                // The context chooses the position; this action does not inspect it before storing
                // it.
                position = skillControllerContext.GetEnemyTargetDependAngleAndSkillDistanceCondition();

                Position.Value = position;
            }

            this.Finish();
        }
    }

    /// <summary>
    /// Forwards a request to stop tracing the skill target; takes no inputs and writes no outputs.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class StopTraceSkillTarget : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.StopTraceSkillTarget();
            }

            this.Finish();
        }
    }
    #endregion

    #region position

    /// <summary>
    /// Copies the FSM owner's world position into Position without using the skill context, so it
    /// works even when no context is found.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPosition : SkillActionInterface
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("Skill Position")]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            if (this.Position.IsNone)
            {
                this.Finish();
                return;            
            }

            // Owner is the GameObject running this FSM; its transform position is stored as-is,
            // height included.
            Position.Value = this.Owner.transform.position;


            this.Finish();
        }
    }

    #endregion

    #region character status

    /// <summary>
    /// Copies the context's AttackerControl flag into HasMasterControl; with no context the output
    /// is left unchanged.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class VerifySkillMasterControlMode : SkillActionInterface
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmBool HasMasterControl;
        public override void OnEnter()
        {
            // Skips the read when there is no variable to store the result in.
            if (this.HasMasterControl.IsNone)
            {
                this.Finish();
                return;
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                this.HasMasterControl.Value = skillControllerContext.AttackerControl;
            }

            Finish();
        }
    }

    /// <summary>
    /// Asks the context whether the passive skill numbered PassiveSkillID is active. Only the
    /// output variable is checked; the ID's value is passed even if its variable is None.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillVerifyPassiveSkillAvtived : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt PassiveSkillID;

        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmBool IsActived;


        public override void OnEnter()
        {
            // Skips the query when there is no variable to store the result in.
            if (this.IsActived.IsNone)
            {
                this.Finish();
                return;
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                this.IsActived.Value = skillControllerContext.VerifyPassiveSkillAvtived(this.PassiveSkillID.Value);
            }

            Finish();
        }
    }

    /// <summary>
    /// Forwards a look-at-player request to the context; no inputs or outputs.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillLookToPlayer : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.LookToPlayer();
            }

            Finish();
        }
    }

    /// <summary>
    /// Forwards a single call to the context; it pairs with DisableBeAutoLocked, and keeping the
    /// two balanced is left to the FSM graph.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class EnableBeAutoLocked : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.EnableBeAutoLocked();
            }

            Finish();
        }
    }

    /// <summary>
    /// Counterpart of EnableBeAutoLocked; it forwards a single call with no inputs.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class DisableBeAutoLocked : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.DisableBeAutoLocked();
            }

            Finish();
        }
    }


    /// <summary>
    /// Like SkillPosition, but replaces the height with the ground height at the owner's horizontal
    /// location.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillPositionWithGroundHeight : SkillActionInterface
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("Skill Position")]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            if (this.Position.IsNone)
            {
                this.Finish();
                return;
            }
            
            // Starting from the owner's position keeps its x and z; only y is replaced below.
            Vector3 position = this.Owner.transform.position;
                
            // The ground lookup takes a 2D point built from world x and z, so world y plays no
            // part in it.
            Vector2 position2d;
            position2d.x = this.Owner.transform.position.x;
            position2d.y = this.Owner.transform.position.z;
            // Example: an owner at (10, 3, 5) samples the ground at (10, 5); if that returns 0.2,
            // Position becomes (10, 0.2, 5).
            position.y = NavigationCommon.GetGroundHeight(position2d);
            
            Position.Value = position;


            this.Finish();
        }
    }


    #endregion

     #region hit
    /// <summary>
    /// Runs a rectangular hit check through the context, centred on Position, sized by Lenght and
    /// Width and turned by EulerY.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("矩形区域伤害检测")]
    public class AttackInRect : SkillActionInterface
    {
        [Tooltip("检测中心坐标")]
        [RequiredField]
        public FsmVector3 Position;

        /// <summary>
        /// Must be above zero; it is checked by value only, not by IsNone.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmFloat Lenght;

        /// <summary>
        /// Must be above zero, checked the same way as Lenght.
        /// </summary>
        [Tooltip("")]
        public FsmFloat Width;

        /// <summary>
        /// Rotation passed to the context without checks.
        /// </summary>
        [Tooltip("")]
        public FsmFloat EulerY;

        /// <summary>
        /// 是否显示DEBUG
        /// </summary>
        public bool ShowDebug = false;


        public override void OnEnter()
        {
            // Without a center there is nothing to test against, so the action ends.
            if (Position.IsNone)
            {
                Finish();
                return;
            }

            // Example: Lenght 0 or Width -1 ends the action with no hit check.
            if (Lenght.Value <= 0.0f)
            {
                Finish();
                return;
            }

            if (Width.Value <= 0.0f)
            {
                Finish();
                return;
            }

            // ShowDebug is overwritten with false before the call, so the context always receives
            // false whatever the inspector holds.
            ShowDebug = false;
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.AttackAllTargetInRect(Position.Value, Lenght.Value, Width.Value, EulerY.Value, ShowDebug);
            }

            Finish();

        }

    }

    /// <summary>
    /// Asks the context to attack all enemies; it has no area or target inputs.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class AttackAllEnemy : SkillActionInterface
    {

        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.AttackAllEnemy();
            }

            Finish();

        }
    }

    /// <summary>
    /// Runs a round hit check on the ground plane around Position.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("圆形区域伤害检测")]
    public class AttackCircle : SkillActionInterface
    {
        [Tooltip("检测中心坐标")]
        [RequiredField]
        public FsmVector3 Position;

        [RequiredField]
        [Tooltip("伤害半径")]
        public FsmFloat Radius;

        /// <summary>
        /// 使用skill effect par1作为伤害程度(完整伤害，2倍效果的伤害...)
        /// </summary>
        [Tooltip("伤害半径")]
        public FsmBool UseSkillEffectPar1;
       

        public override void OnEnter()
        {
            // A None center ends the action before any projection is done.
            if (Position.IsNone)
            {
                Finish();
                return;
            }

            // Radius must be set and positive; IsNone is tested first, then the value.
            if (Radius.IsNone)
            {
                Finish();
                return;
            }
            
            if (Radius.Value <= 0.0f)
            {
                Finish();
                return;
            }

            // Example: Position (4, 1.5, -2) becomes center (4, -2); the height is dropped before
            // the check.
            Vector2 centerPosition;
            centerPosition.x = Position.Value.x;
            centerPosition.y = Position.Value.z;

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // UseSkillEffectPar1 is passed without a None check, so an unset flag reaches the
                // context as its stored value.
                skillControllerContext.AttackAllTargetInRound(centerPosition, Radius.Value, UseSkillEffectPar1.Value);
            }
            

            Finish();
        }

    }

    /// <summary>
    /// Same checks and projection as AttackCircle, with DelayTime handed to the context as the
    /// first argument. The action finishes at once, so any waiting happens inside the context and
    /// not here.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("圆形区域伤害检测")]
    public class DelayAttackCircle : SkillActionInterface
    {
        /// <summary>
        /// Not validated; zero or negative values reach the context unchanged.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmFloat DelayTime;
        
        [Tooltip("检测中心坐标")]
        [RequiredField]
        public FsmVector3 Position;

        [RequiredField]
        [Tooltip("伤害半径")]
        public FsmFloat Radius;

        /// <summary>
        /// 使用skill effect par1作为伤害程度(完整伤害，2倍效果的伤害...)
        /// </summary>
        [Tooltip("伤害半径")]
        public FsmBool UseSkillEffectPar1;


        public override void OnEnter()
        {
            if (Position.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.Value <= 0.0f)
            {
                Finish();
                return;
            }

            // Same x/z projection as AttackCircle: height is discarded.
            Vector2 centerPosition;
            centerPosition.x = Position.Value.x;
            centerPosition.y = Position.Value.z;

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // DelayTime comes first, followed by the same arguments as AttackCircle's call.
                skillControllerContext.DelayAttackAllTargetInRound(DelayTime.Value, centerPosition, Radius.Value, UseSkillEffectPar1.Value);
            }


            Finish();
        }

    }

    /// <summary>
    /// Runs a sector hit check around the skill user. Radius and HalfDegree are validated; Center
    /// is forwarded even when unset.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Skiller扇区伤害检测")]
    public class AttackSectionBySkiller : SkillActionInterface
    {

        /// <summary>
        /// Inverted when passed: false sends true as the context's second argument, true sends
        /// false.
        /// </summary>
        [Tooltip("使用指定Center Position")]
        public FsmBool ManualCenterFlag;

        /// <summary>
        /// Passed to the context on every call, whether or not ManualCenterFlag is set.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Center;

        [RequiredField]
        [Tooltip("伤害半径")]
        public FsmFloat Radius;

        /// <summary>
        /// 使用skill effect par1作为伤害程度(完整伤害，2倍效果的伤害...)
        /// </summary>
        [Tooltip("伤害半径")]
        public FsmBool UseSkillEffectPar1;

        [RequiredField]
        [Tooltip("扇区半角[角度][0 - 180]")]
        public FsmFloat HalfDegree;

        /// <summary>
        /// 使用skill effect par2作为伤害程度(完整伤害，2倍效果的伤害...)
        /// </summary>
        [Tooltip("伤害半径")]
        public FsmBool UseSkillEffectPar2;

        public override void OnEnter()
        {
            // Radius must be set and above zero.
            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.Value <= 0.0f)
            {
                Finish();
                return;
            }
      

            if (HalfDegree.IsNone)
            {
                Finish();
                return;
            }

            // Accepted half-angles run from just above zero up to and including 180: 180 passes,
            // while 0 and 181 finish with no hit check.
            if ((HalfDegree.Value <= 0.0f) ||
                (HalfDegree.Value > 180.0f))
            {
                Finish();
                return;
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // The negated flag is what the context receives, so a false ManualCenterFlag sends
                // true, and Center is passed along in both cases.
                skillControllerContext.AttackAllTargetInAttackerSection(Center.Value, !ManualCenterFlag.Value, Radius.Value, UseSkillEffectPar1.Value, HalfDegree.Value, UseSkillEffectPar2.Value);
            }


            Finish();
        }

    }

    /// <summary>
    /// Same validation as AttackSectionBySkiller, with DelayTime prepended; DelayTime itself is not
    /// checked.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Skiller扇区伤害检测")]
    public class DelayAttackSectionBySkiller : SkillActionInterface
    {
        /// <summary>
        /// Not validated; forwarded as the first argument.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmFloat DelayTime;
        
        [Tooltip("使用指定Center Position")]
        public FsmBool ManualCenterFlag;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Center;

        [RequiredField]
        [Tooltip("伤害半径")]
        public FsmFloat Radius;

        /// <summary>
        /// 使用skill effect par1作为伤害程度(完整伤害，2倍效果的伤害...)
        /// </summary>
        [Tooltip("伤害半径")]
        public FsmBool UseSkillEffectPar1;

        [RequiredField]
        [Tooltip("扇区半角[角度][0 - 180]")]
        public FsmFloat HalfDegree;

        /// <summary>
        /// 使用skill effect par2作为伤害程度(完整伤害，2倍效果的伤害...)
        /// </summary>
        [Tooltip("伤害半径")]
        public FsmBool UseSkillEffectPar2;

        public override void OnEnter()
        {
            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.Value <= 0.0f)
            {
                Finish();
                return;
            }


            if (HalfDegree.IsNone)
            {
                Finish();
                return;
            }

            // Same half-angle range as the immediate sector attack: above zero, at most 180.
            if ((HalfDegree.Value <= 0.0f) ||
                (HalfDegree.Value > 180.0f))
            {
                Finish();
                return;
            }

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // Argument order matches AttackSectionBySkiller's call with DelayTime in front,
                // including the negated ManualCenterFlag.
                skillControllerContext.DelayAttackAllTargetInAttackerSection(DelayTime.Value, Center.Value, !ManualCenterFlag.Value, Radius.Value, UseSkillEffectPar1.Value, HalfDegree.Value, UseSkillEffectPar2.Value);
            }


            Finish();
        }

    }
    #endregion

    #region friend
    /// <summary>
    /// Applies the skill to friends through the context with ExcludeSelf passed on; it takes no
    /// position or radius.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("圆形区域友方目标检测")]
    public class SkillToAllFriend : SkillActionInterface
    {        
        [Tooltip("排除自身")]
        [RequiredField]
        public FsmBool ExcludeSelf;


        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.SkillToAllFriend(ExcludeSelf.Value);
            }

            Finish();
        }

    }

    /// <summary>
    /// Friend counterpart of AttackCircle: same Position and Radius checks and x/z projection, plus
    /// ExcludeSelf.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("圆形区域友方目标检测")]
    public class SkillToFriendCircle : SkillActionInterface
    {
        [Tooltip("检测中心坐标")]
        [RequiredField]
        public FsmVector3 Position;

        [Tooltip("技能半径")]
        [RequiredField]
        public FsmFloat Radius;

        [RequiredField]
        [Tooltip("排除自身")]
        public FsmBool ExcludeSelf;


        public override void OnEnter()
        {
            // Each guard ends the action before any friend is affected.
            if (Position.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.Value <= 0.0f)
            {
                Finish();
                return;
            }

            // Example: Position (2, 0.5, 7) becomes the ground point (2, 7).
            Vector2 centerPosition;
            centerPosition.x = Position.Value.x;
            centerPosition.y = Position.Value.z;

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // ExcludeSelf is passed without a None check.
                skillControllerContext.SkillToFriendInRound(centerPosition, Radius.Value, ExcludeSelf.Value);
            }

            Finish();
        }

    }

    /// <summary>
    /// Same checks and projection as SkillToFriendCircle, with an unchecked DelayTime passed first;
    /// the action still finishes immediately.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("圆形区域友方目标检测")]
    public class DelaySkillToFriendCircle : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat DelayTime;
        
        [Tooltip("检测中心坐标")]
        [RequiredField]
        public FsmVector3 Position;

        [Tooltip("技能半径")]
        [RequiredField]
        public FsmFloat Radius;

        [RequiredField]
        [Tooltip("排除自身")]
        public FsmBool ExcludeSelf;


        public override void OnEnter()
        {
            if (Position.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.IsNone)
            {
                Finish();
                return;
            }

            if (Radius.Value <= 0.0f)
            {
                Finish();
                return;
            }

            Vector2 centerPosition;
            centerPosition.x = Position.Value.x;
            centerPosition.y = Position.Value.z;

            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // DelayTime leads, followed by the same arguments as SkillToFriendCircle's call.
                skillControllerContext.DelaySkillToFriendInRound(DelayTime.Value, centerPosition, Radius.Value, ExcludeSelf.Value);
            }

            Finish();
        }

    }

    /// <summary>
    /// Forwards a hit-self request to the context; no inputs or outputs.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillToHitSelfEvent : SkillActionInterface
    {

        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.SkillToHitSelf();
            }

            Finish();
        }

    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("释放技能释放者角色的控制权")]
    public class ReleaseCharacter : SkillActionInterface
    {
        /// <summary>
        /// Forwards to ReleaseAttacker on the context; this action has no inputs or outputs.
        /// </summary>
        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.ReleaseAttacker();
            }

            Finish();
        }

    }


    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("请求结束本技能。显式主动结束本skill，本skill instance会启动销毁流程，发skill finished event给各个FSM，并等待一帧后自动销毁")]
    public class RequestStopSkill : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                // Only the request is made here; the action then finishes normally like every
                // other action in this set.
                skillControllerContext.SkillRequestStop();
            }

            Finish();
        }

    }

    /// <summary>
    /// Forwards a pause request for the character's animation to the context; no inputs or outputs.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class PauseCharacterAnimation : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillControllerContext = this.GetSkillControllerContext();
            if (null != skillControllerContext)
            {
                skillControllerContext.PauseCharacterAnimation();
            }

            Finish();
        }

    }


    #endregion
}
