/*
 * Turns the skill's root object toward a target object or position on each late update, easing the
 * rotation with Slerp, and plays a left or right turn action when the yaw direction changes.
 * OnEnter captures the skill context and root; OnLateUpdate then drives DoSmoothLookAt each frame.
 * A missing context, a non-positive speed or an attacker without control sends finishEvent if one
 * is set, and otherwise calls Finish. lastRotation carries the eased rotation from frame to frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "Smoothly Rotates a Game Object so its forward vector points at a Target. The target can be defined as a Game Object or a world Position. If you specify both, then the position will be used as a local offset from the object's position." )]
    public class SkillEntitySmoothLookAtTargetWithTurnAction : SkillActionInterface
    {
        [RequiredField]
        [Tooltip( "A target GameObject." )]
        public FsmGameObject targetObject;

        [Tooltip( "A target position. If a Target Object is defined, this is used as a local offset." )]
        public FsmVector3 targetPosition;

        [Tooltip( "Used to keep the game object generally upright. If left undefined the world y axis is used." )]
        public FsmVector3 upVector;

        [Tooltip( "Force the game object to remain vertical. Useful for characters." )]
        public FsmBool keepVertical;

        [HasFloatSlider( 0.5f, 15 )]
        [Tooltip( "How fast the look at moves." )]
        public FsmFloat speed;

        [Tooltip( "" )]
        public FsmString TurnRightAction;

        [Tooltip( "" )]
        public FsmString TurnLeftAction;

        [Tooltip( "Draw a line in the Scene View to the look at position." )]
        public FsmBool debug;

        [Tooltip( "If the angle to the target is less than this, send the Finish Event below. Measured in degrees." )]
        public FsmFloat finishTolerance;

        [Tooltip( "Event to send if the angle to target is less than the Finish Tolerance." )]
        public FsmEvent finishEvent;

        /// <summary>
        /// Captured in OnEnter and reused each frame; it is null if no context was found.
        /// </summary>
        private SkillControllerContext context;

        private GameObject masterRoot;
        /// <summary>
        /// Records the last object whose rotation was seeded. A change of object reseeds
        /// lastRotation and desiredRotation from that object.
        /// </summary>
        private GameObject previousGo;

        /// <summary>
        /// This rotation is eased toward desiredRotation each frame and written back to the
        /// transform, so rotation changes made elsewhere are overwritten on the next frame.
        /// </summary>
        private Quaternion lastRotation;
        private Quaternion desiredRotation;

        /// <summary>
        /// Records the last turn clip started. A clip starts only when the direction changes, so a
        /// steady turn plays it once.
        /// </summary>
        private TurnActionEnum turnAction;

        public enum TurnActionEnum
        {
            Left,
            Right,
            None
        }

        public override void OnEnter()
        {
            // Clearing previousGo forces the first frame to reseed both rotations from the
            // object's current orientation.
            this.previousGo = null;
            this.turnAction = TurnActionEnum.None;

            this.context = GetSkillControllerContext();
            if( this.context == null || speed.Value <= 0 )
            {
                if (this.finishEvent != null)
                {
                    Fsm.Event(finishEvent);
                }
                else
                {
                    this.Finish();
                }
                
                return;
            }


            // This check also runs every frame, so losing attacker control mid-turn ends the
            // action.
            if( context.AttackerControl == false )
            {
                if( this.finishEvent != null )
                {
                    Fsm.Event( finishEvent );
                }
                else
                {
                    this.Finish();
                }
                return;
            }

            this.masterRoot = context.SkillerRoot;
        }

        public override void OnLateUpdate()
        { 
            DoSmoothLookAt();
        }

        private void DoSmoothLookAt()
        {
            // Repeats the OnEnter exit checks each frame and adds a check for a null root.
            if( this.context == null || speed.Value <= 0 ||  this.masterRoot == null )
            {
                if( this.finishEvent != null )
                {
                    Fsm.Event( finishEvent );
                }
                else
                {
                    this.Finish();
                }

                return;
            }


            if( context.AttackerControl == false )
            {
                if( this.finishEvent != null )
                {
                    Fsm.Event( finishEvent );
                }
                else
                {
                    this.Finish();
                }
                return;
            }

            var go = this.masterRoot;
            if( go == null )
            {
                return;
            }

            // target position

            var toObject = targetObject.Value;

            // With neither a target object nor a position there is nothing to face, so the frame
            // is skipped without finishing.
            if( toObject == null && targetPosition.IsNone )
            {
                return;
            }

            if( previousGo != go )
            {
                lastRotation = go.transform.rotation;
                desiredRotation = lastRotation;
                previousGo = go;
            }

            Vector3 lookAtPos;

            // With both set, targetPosition is a local offset run through the target's transform.
            // For example, on an unscaled target, (0,0,2) aims two units ahead along the target's
            // own forward axis.
            if( toObject != null )
            {
                lookAtPos = !targetPosition.IsNone
                                ? toObject.transform.TransformPoint( targetPosition.Value )
                                : toObject.transform.position;
            }
            else
            {
                lookAtPos = this.targetPosition.Value;
            }

            // Flattening the target to the object's height keeps the look direction horizontal.
            if( this.keepVertical.Value )
            {
                lookAtPos.y = go.transform.position.y;
            }

            var vectorToTarget = lookAtPos - go.transform.position;


            // A zero vector gives LookRotation no direction, so desiredRotation keeps its previous
            // value when the target sits on the object.
            if( vectorToTarget != Vector3.zero && vectorToTarget.sqrMagnitude > 0f )
            {
                desiredRotation = Quaternion.LookRotation( vectorToTarget, upVector.IsNone ? Vector3.up : upVector.Value );
            }

            var oldEulerAngle = Vector3.zero;
            
            var curEulerAngle = Vector3.zero;
            
            oldEulerAngle = go.transform.eulerAngles;
          
            // The Slerp fraction is speed times frame time. At speed 5 and 0.02 s per frame, each
            // frame covers a tenth of the remaining angle, so the turn slows as it closes in.
            lastRotation = Quaternion.Slerp(lastRotation, desiredRotation, speed.Value * Time.deltaTime);
           
            go.transform.rotation = lastRotation;

            curEulerAngle = go.transform.eulerAngles;
            // The sign of the yaw change chooses the turn direction. A step across the 0/360 wrap,
            // such as 359 to 1, gives +2 and is read as a right turn.
            var deltaAngle = Mathf.DeltaAngle( oldEulerAngle.y, curEulerAngle.y );
            if( deltaAngle > 0 )
            {
                //右
                if( !string.IsNullOrEmpty( TurnRightAction.Value ) )
                {
                    // turnAction is not cleared while the yaw holds still. Stopping and then
                    // turning the same way again therefore does not replay the clip.
                    if( this.turnAction != TurnActionEnum.Right )
                    {
                        context.PlaySkillAction( TurnRightAction.Value, 1f, false );
                        this.turnAction = TurnActionEnum.Right;
                    }
                }
            }
            else if( deltaAngle < 0 )
            {
                //左
                if( !string.IsNullOrEmpty( TurnLeftAction.Value ) )
                {
                    if( this.turnAction != TurnActionEnum.Left )
                    {
                        context.PlaySkillAction( TurnLeftAction.Value, 1f, false );
                        this.turnAction = TurnActionEnum.Left;
                    }
                }
            }

            if( debug.Value )
            {
                Debug.DrawLine( go.transform.position, lookAtPos, Color.grey );
            }

            if( this.finishEvent != null )
            {
                var forward = lookAtPos - go.transform.position;
                var angle = Vector3.Angle( forward, go.transform.forward );
                // The action finishes when the angle is within finishTolerance degrees or the
                // target is closer than 0.2 units. Without finishEvent this check is skipped, so
                // reaching the target alone does not end the action.
                if( Mathf.Abs(angle) <= this.finishTolerance.Value || forward.magnitude < 0.2f)
                {
                    Fsm.Event( finishEvent );
                }
            }
        }
    }
}
