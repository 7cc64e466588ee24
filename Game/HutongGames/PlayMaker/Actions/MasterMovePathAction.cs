/*
 * Turns the main controller's character root toward each node of a move path in turn, popping
 * nodes as they are reached, and sends PathFinishEvent when the path runs out or cannot be read.
 * OnEnter captures the root, the node stack and the turn speed and clamps the distances;
 * DoMoveTowards then does one step per update. Only the rotation is set here, never the position.
 * An optional check sends EndDistanceEvent near PathEndPosition and clears the path.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using System.Collections;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]
    public class MasterMovePathAction : CharacterActionInterface
    {
        [Tooltip("Distance at which the move is considered finished, and the Finish Event is sent."), HasFloatSlider(0.05f, 5f)]
        public FsmFloat NodeTolerance;

        [Tooltip("Event to send when the Finish Distance is reached.")]
        public FsmEvent PathFinishEvent;

        [Tooltip("")]
        public FsmBool EnableEndDistanceCheck;

        [Tooltip("")]
        public FsmVector3 PathEndPosition;

        [Tooltip(""), HasFloatSlider(0.05f, 99f)]
        public FsmFloat PathEndDistance;

        [Tooltip("Event to send when the Finish Distance is reached.")]
        public FsmEvent EndDistanceEvent;

        /// <summary>
        /// These are set in OnEnter and dropped in OnExit; Pop and Clear act on the stack returned
        /// by GetMovePath.
        /// </summary>
        private UnityEngine.GameObject MasterRoot = null;
        private Stack<Vector3> Path = null;
        private float MasterRotationSpeed = 20f;

        public override void OnEnter()
        {
            // With no finish event there is nothing to report, so the action ends without sending
            // anything.
            if(FsmEvent.IsNullOrEmpty(PathFinishEvent))
            {
                Finish();
                return;
            }

            if(EnableEndDistanceCheck.Value == true)
            {
                if(FsmEvent.IsNullOrEmpty(EndDistanceEvent))
                {
                    Finish();
                    return;
                }
            }

            MasterRoot = null;
            Path = null;
            iCharacterControllerBaseInterface local = GetCharacterFromMainController();
            if (local != null)
            {
                MasterRoot = local.Root;
                Path = local.CommandInterfaceAgent.GetMovePath();
                MasterRotationSpeed = local.MasterMoveRotationSpeed;
            }
            // A missing root, a missing stack or an empty stack counts as a finished path.
            if (MasterRoot == null)
            {
                Fsm.Event(PathFinishEvent);
                Finish();
                return;
            }
            if(Path == null)
            {
                Fsm.Event(PathFinishEvent);
                Finish();
                return;
            }
            if (Path.Count == 0)
            {
                Fsm.Event(PathFinishEvent);
                Finish();
                return;
            }
            // Clamping writes back into the FSM variables. Example: a tolerance of 0.02 becomes
            // 0.05; with a tolerance of 0.3, an end distance of 0.1 becomes 0.3, so the end radius
            // never falls below the node radius.
            NodeTolerance.Value = Mathf.Clamp(NodeTolerance.Value, 0.05f, 5f);
            PathEndDistance.Value = Mathf.Clamp(PathEndDistance.Value, NodeTolerance.Value, 99f);
        }

        public override void OnUpdate()
        {
            DoMoveTowards();
        }

        /// <summary>
        /// Repeats the OnEnter guards every frame; once the last node has been popped below, the
        /// empty-stack check here is what calls Finish on the next update.
        /// </summary>
        private void DoMoveTowards()
        {
            if (MasterRoot == null)
            {
                Fsm.Event(PathFinishEvent);
                Finish();
                return;
            }
            if (Path == null)
            {
                Fsm.Event(PathFinishEvent);
                Finish();
                return;
            }
            if (Path.Count == 0)
            {
                Fsm.Event(PathFinishEvent);
                Finish();
                return;
            }

            bool MoveFinish = false;
            // Distances use the ground plane (x, z), and the node takes the root's height so that
            // the turn stays level.
            Vector2 CurrentPositionPlane = Vector2.zero;
            CurrentPositionPlane.x = MasterRoot.transform.position.x;
            CurrentPositionPlane.y = MasterRoot.transform.position.z;
            Vector3 ToPathNodePosition = Path.Peek();
            ToPathNodePosition.y = MasterRoot.transform.position.y;            
            Vector2 ToPathNodePositionPlane = Vector2.zero;
            ToPathNodePositionPlane.x = ToPathNodePosition.x;
            ToPathNodePositionPlane.y = ToPathNodePosition.z;            
            if (ArpgAUX.PositionDistanceIsLessEqual(CurrentPositionPlane, ToPathNodePositionPlane, NodeTolerance.Value))
            {
                MoveFinish = true;
            } 
            else if(ArpgAUX.PositionDistanceIsLessEqual(CurrentPositionPlane, ToPathNodePositionPlane, 0.5f))
            {
                // Between the tolerance and 0.5 units, a node at or behind the root's facing (dot
                // of at most zero) also counts as reached, which catches a pass that went by it;
                // with a tolerance of 0.5 or more this test adds nothing.
                Vector3 ToNodeDir = (ToPathNodePosition - MasterRoot.transform.position).normalized;

                float dot = Vector3.Dot(ToNodeDir.normalized, MasterRoot.transform.forward);
                if (dot <= 0)
                {
                    MoveFinish = true;
                }
            }

            if (MoveFinish)
            {
                Path.Pop();
                if(Path.Count == 0)
                {
                    Fsm.Event(PathFinishEvent);
                    return;
                }                
            } 
            else
            {
                float speed = MasterRotationSpeed;                
                Vector3 direction_on_horizontal = (ToPathNodePosition - MasterRoot.transform.position);
                direction_on_horizontal.y = 0;
                Quaternion rotation = Quaternion.LookRotation(direction_on_horizontal, Vector3.up);
                // Here t = deltaTime * speed, e.g. 0.016 * 20 = 0.32, which turns about a third of
                // the remaining angle this frame; a t of 1 or more snaps straight to the node.
                MasterRoot.transform.rotation = Quaternion.Slerp(MasterRoot.transform.rotation, rotation, Time.deltaTime * speed);
            }

            // Uses the position read at the start of this frame, and runs whenever nodes remain
            // after this step.
            if(EnableEndDistanceCheck.Value == true && (!FsmEvent.IsNullOrEmpty(EndDistanceEvent)))
            {
                Vector2 EndPositionPlane = Vector2.zero;
                EndPositionPlane.x = PathEndPosition.Value.x;
                EndPositionPlane.y = PathEndPosition.Value.z;
                if(ArpgAUX.PositionDistanceIsLessEqual(CurrentPositionPlane, EndPositionPlane, PathEndDistance.Value))
                {
                    Path.Clear();
                    Fsm.Event(EndDistanceEvent);
                    Finish();
                }
            }
        }

        public override void OnExit()
        {
            if (Path != null)
            {
                Path = null;
            }
            MasterRoot = null;
        }
    }

}
