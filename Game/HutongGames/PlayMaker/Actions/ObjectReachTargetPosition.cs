/*
 * Each frame this turns a game object on the horizontal plane toward a target point, and sends a
 * finish event once the object is close enough. It also counts as arriving when the object is
 * within half a unit and the target lies beside or behind where it faces. OnEnter checks that the
 * needed events exist and clamps both distances. OnUpdate hands off to DoMoveTowards, which
 * compares positions on x and z only, slerps the rotation, and can raise a second event when the
 * object nears a separate path end point. The shown code only rotates the object; it never changes
 * its position.
 */
using Holoville.HOTween;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
	public class ObjectReachTargetPosition : FsmStateAction
	{
		[Tooltip("")]
		public FsmGameObject MoveObject;
        [Tooltip("")]
        public FsmVector3 targetPosition;
        [Tooltip("Distance at which the move is considered finished, and the Finish Event is sent.")]
        [HasFloatSlider(0.05f, 5f)]
		public FsmFloat finishDistance;
        [Tooltip("Event to send when the Finish Distance is reached.")]
        public FsmEvent finishEvent;
        [Tooltip("")]
        public FsmBool EnableEndDistanceCheck;
        [Tooltip("")]
        public FsmVector3 PathEndPosition;
        [HasFloatSlider(0.05f, 99f)]
        [Tooltip("")]
        public FsmFloat PathEndDistance;
        [Tooltip("Event to send when the Finish Distance is reached.")]
        public FsmEvent EndDistanceEvent;
        
        /// <summary>
        /// A finish event is required, because arrival could not be reported without one. A missing
        /// end-distance event ends the action only when the end check is switched on.
        /// </summary>
        public override void OnEnter()
        {
            if (FsmEvent.IsNullOrEmpty(finishEvent)) 
            {
				Finish();
				return;
            }

            if (EnableEndDistanceCheck.Value && FsmEvent.IsNullOrEmpty(EndDistanceEvent))
            {
                Finish();
                return;
            }
            // The clamped values are written back into the FSM variables. A finish distance of 10
            // becomes 5, and a path end distance of 1 with a finish distance of 2 becomes 2, so
            // the end distance is never below the finish distance.
            finishDistance.Value = Mathf.Clamp(finishDistance.Value , 0.05f , 5f);
            PathEndDistance.Value = Mathf.Clamp(PathEndDistance.Value, finishDistance.Value, 99f);
        }
		
		
		public override void OnUpdate()
		{
			DoMoveTowards();
		}


	    void DoMoveTowards()
	    {
	        // A missing or destroyed object is treated as arrival, so the finish event still fires
	        // and the FSM moves on.
	        if (this.MoveObject.IsNone)
	        {
	            Fsm.Event(finishEvent);
	            Finish();
	            return;
	        }
	        if (this.MoveObject.Value == null)
	        {
                Fsm.Event(finishEvent);
                Finish();
                return;
            }
	        bool reachTargetPosition = false;
	        // Both points are projected onto x/z, so differences in height never block arrival.
	        Vector2 moveObjectPosition2D;
	        moveObjectPosition2D.x = this.MoveObject.Value.transform.position.x;
	        moveObjectPosition2D.y = this.MoveObject.Value.transform.position.z;
	        Vector2 targetPosition2D;
	        targetPosition2D.x = targetPosition.Value.x;
	        targetPosition2D.y = targetPosition.Value.z;
            if(ArpgAUX.PositionDistanceIsLessEqual(moveObjectPosition2D , targetPosition2D , finishDistance.Value))
	        {
                reachTargetPosition = true;
	        }
            else if(ArpgAUX.PositionDistanceIsLessEqual(moveObjectPosition2D , targetPosition2D , 0.5f))
	        {
                // This branch matters only when the finish distance is below 0.5. The dot product
                // uses the full 3D direction, and cos <= 0 means the target is 90° or more off the
                // facing. For example, with a finish distance of 0.3, an object 0.4 away that has
                // already passed the target stops instead of turning back.
                float cos = Vector3.Dot((targetPosition.Value - this.MoveObject.Value.transform.position).normalized,
                    this.MoveObject.Value.transform.forward);
                if (cos <= 0f)
                {
                    reachTargetPosition = true;
                }
	        }

	        if (reachTargetPosition)
	        {
	            Fsm.Event(finishEvent);
                Finish();
                return;
            }

	        // The Slerp factor is deltaTime*20, which is about 0.33 of the remaining angle per
	        // frame at 60 fps. At 20 fps or slower the factor reaches 1 and the rotation snaps
	        // straight to the target.
	        float rotationSpeed = 20f;
            Vector3 targetDir = targetPosition.Value - this.MoveObject.Value.transform.position;
            // Zeroing y keeps the rotation to yaw only, so a target above or below does not tilt
            // the object.
            targetDir.y = 0f;
            Quaternion targetRotation = Quaternion.LookRotation(targetDir, Vector3.up);
            this.MoveObject.Value.transform.rotation = Quaternion.Slerp(this.MoveObject.Value.transform.rotation,
                                                targetRotation, Time.deltaTime*rotationSpeed);

            // The end check runs only when nothing has arrived this frame. It compares against
            // PathEndDistance, which OnEnter has kept at or above the finish distance.
            if (EnableEndDistanceCheck.Value && !FsmEvent.IsNullOrEmpty(EndDistanceEvent))
            {
                Vector2 endPosition2D;
                endPosition2D.x = PathEndPosition.Value.x;
                endPosition2D.y = PathEndPosition.Value.z;
                if (ArpgAUX.PositionDistanceIsLessEqual(moveObjectPosition2D, endPosition2D, PathEndDistance.Value))
                {
                    Fsm.Event(EndDistanceEvent);
                    Finish();
                }
            }
        }
	}
}
