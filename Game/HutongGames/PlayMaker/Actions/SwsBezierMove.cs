/*
 * Starts a bezier-path move on an owner object. It looks up a named path in WaypointManager.Paths,
 * replaces any bezierMove component on the object with a new one, and copies this action's
 * settings onto it. The component receives this action as ActionEvent. OnExit stops and disables
 * the component and clears that link, and MoverIsInvalidEvent drops the cached references before
 * reporting. An empty name, a missing owner, or a missing or wrongly typed path all end the state
 * through SendEndEvent, so that failure looks the same as reaching the end of the path.
 */
using System;
using Holoville.HOTween;
using HutongGames.PlayMaker;
using SWS;
using UnityEngine;
using Axis = Holoville.HOTween.Axis;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
    public class SwsBezierMove : SimpleWaypointSystemBaseInterface
	{
        [RequiredField, Tooltip("Mover")]
        public FsmOwnerDefault Mover;

        [RequiredField, Tooltip("Path Name")]
        public FsmString PathName;

        [Tooltip("Animation path type, linear or curved.")]
        public PathType pathType = PathType.Curved;

		[Tooltip("Selection for speed-based movement or time in seconds per segment.")]
		public bezierMove.TimeValue timeValue = bezierMove.TimeValue.speed;
		
        [Tooltip("Speed or time value depending on the selected TimeValue type.")]
        public float speed = 5f;

        /// <summary>
        /// Resolved from Mover in OnEnter and cleared in OnExit or when the mover is reported
        /// invalid.
        /// </summary>
        private GameObject MoveObject;

        [Tooltip("Path component to use for movement."), HideInInspector]
        private BezierPathManager pathContainer;

        [Tooltip("Whether this object should walk to the first waypoint or spawn there.")]
        public bool moveToPath;

        [Tooltip("Whether this object should orient itself to the path.")]
        public bool orientToPath;

		[Tooltip("Value to look ahead on the path when orientToPath is enabled (0-1).")]
		public float lookAhead;

        [Tooltip("Option for locking a rotation axis with orientToPath enabled.")]
        public Axis lockAxis = Axis.X;

        [Tooltip("Additional units to add on the y-axis.")]
        public float sizeToAdd;

        [Tooltip("Animation easetype on TimeValue type time.")]
        public EaseType easeType;

        [Tooltip("Custom curve when AnimationCurve has been selected as easeType.")]
        public FsmAnimationCurve animEaseType;

        [Tooltip("Supported movement looptypes when moving on the path.")]
        public bezierMove.LoopType loopType;

        [Tooltip("Option for locking a position axis.")]
        public Axis lockPosition;

		private bezierMove MoveAgent;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(PathName.Value))
            {
                SendEndEvent();
                return;
            }
            MoveObject = Fsm.GetOwnerDefaultTarget(Mover);
            if (MoveObject == null)
            {
                SendEndEvent();
                return;
            }
            if (WaypointManager.Paths.ContainsKey(PathName.Value))
            {
                // The `as` cast gives null for a path that is not a BezierPathManager, and that
                // case is handled like a missing name.
                pathContainer = WaypointManager.Paths[PathName.Value] as BezierPathManager;
                if (pathContainer == null)
                {
                    SendEndEvent();
                    return;
                }
            }
            else
            {
                SendEndEvent();
                return;
            }

            // The old component is disabled first because Destroy takes effect only at the end of
            // the frame. The new component is added in the same frame, so both exist briefly.
            MoveAgent = MoveObject.GetComponent<bezierMove>();
            if (MoveAgent != null)
            {
                if (MoveAgent.enabled)
                {
                    MoveAgent.enabled = false;
                }
                UnityEngine.Object.Destroy(MoveAgent);
            }

            // Settings are copied onto the fresh component before it gets its first Unity
            // callback.
            MoveAgent = MoveObject.AddComponent<bezierMove>();
            MoveAgent.pathContainer = pathContainer;
            MoveAgent.pathType = pathType;
            MoveAgent.onStart = true;
            
            MoveAgent.moveToPath = moveToPath;
            MoveAgent.orientToPath = orientToPath;
            MoveAgent.lookAhead = lookAhead;
            MoveAgent.sizeToAdd = sizeToAdd;
            MoveAgent.timeValue = timeValue;
            MoveAgent.speed = speed;
            MoveAgent.easeType = easeType;
            // Only the curve of the FSM animation-curve wrapper is passed to the component.
            MoveAgent.animEaseType = animEaseType.curve;
            MoveAgent.loopType = loopType;
            MoveAgent.lockAxis = lockAxis;
            MoveAgent.lockPosition = lockPosition;
            // After this assignment the component holds this action until OnExit clears the link.
            MoveAgent.ActionEvent = this;

        }


        /// <summary>
        /// The component is stopped and disabled but left on the object. The next OnEnter destroys
        /// it and adds a new one.
        /// </summary>
        public override void OnExit()
        {
            pathContainer = null;
            if (MoveAgent != null)
            {
                MoveAgent.Stop();
                MoveAgent.ActionEvent = null;
                MoveAgent.enabled = false;
            }
            MoveAgent = null;
            MoveObject = null;
        }


        /// <summary>
        /// Nulling MoveAgent first makes a later OnExit skip Stop and the other calls on a mover
        /// that is no longer valid.
        /// </summary>
        public override void MoverIsInvalidEvent()
        {
            MoveAgent = null;
            MoveObject = null;
            base.MoverIsInvalidEvent();
        }
    }
}
