/*
 * Starts a spline move along a named waypoint path on an owner object. It finds the path in
 * WaypointManager.Paths, destroys any existing splineMove on the object, adds a new one, and
 * copies this action's settings onto it. The component receives this action as ActionEvent; OnExit
 * stops and disables it and clears that link. MoverIsInvalidEvent nulls the cached component so
 * OnExit does not touch it. Failures on entry report through SendEndEvent, the same call used for
 * reaching the path end. Unlike the bezier action, the path entry is used without a type check.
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
    public class SwsSplineMove : SimpleWaypointSystemBaseInterface
	{
        [RequiredField, Tooltip("Mover")]
        public FsmOwnerDefault Mover;

        [RequiredField, Tooltip("Path Name")]
        public FsmString PathName;

        [Tooltip("Animation path type, linear or curved.")]
        public PathType pathType = PathType.Curved;

		[Tooltip("Selection for speed-based movement or time in seconds per segment.")]
		public splineMove.TimeValue timeValue = splineMove.TimeValue.speed;
		
        [Tooltip("Speed or time value depending on the selected TimeValue type.")]
        public float speed = 5f;

        /// <summary>
        /// Holds the resolved owner only between OnEnter and OnExit, or until the mover is reported
        /// invalid.
        /// </summary>
        private GameObject MoveObject;

        [Tooltip("Path component to use for movement."), HideInInspector]
        private PathManager pathContainer;

        [Tooltip("Current waypoint indicator on the path.")]
        public int currentPoint;

        [Tooltip("Whether this object should walk to the first waypoint or spawn there.")]
        public bool moveToPath;

        [Tooltip("Option for closing the path on the \"loop\" looptype.")]
        public bool closeLoop;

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
        public splineMove.LoopType loopType;

        [Tooltip("Option for locking a position axis.")]
        public Axis lockPosition;

		private splineMove MoveAgent;

        public override void OnEnter()
        {
            // An empty path name, a missing owner and an unknown path all report through
            // SendEndEvent. That sends finishEvent if it is set, or otherwise just finishes.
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
                // The entry is taken as a PathManager directly, with no cast and no null check.
                pathContainer = WaypointManager.Paths[PathName.Value];
              
            }
            else
            {
                SendEndEvent();
                return;
            }

            // The old component is disabled before Destroy, which only takes effect at the end of
            // the frame. This keeps it from running alongside the new one that is added right
            // after.
            MoveAgent = MoveObject.GetComponent<splineMove>();
            if (MoveAgent != null)
            {
                if (MoveAgent.enabled)
                {
                    MoveAgent.enabled = false;
                }
                UnityEngine.Object.Destroy(MoveAgent);
            }

            MoveAgent = MoveObject.AddComponent<splineMove>();
            MoveAgent.pathContainer = pathContainer;
            MoveAgent.pathType = pathType;
            // On every entry the agent's currentPoint is set to 0, whatever this action's
            // currentPoint field holds.
            MoveAgent.currentPoint = 0;
            MoveAgent.onStart = true;
            MoveAgent.moveToPath = moveToPath;
            MoveAgent.closeLoop = closeLoop;
            MoveAgent.orientToPath = orientToPath;
            // These flags are fixed here rather than exposed: local is false and repeat is false.
            MoveAgent.local = false;
            MoveAgent.lookAhead = lookAhead;
            MoveAgent.sizeToAdd = sizeToAdd;
            MoveAgent.timeValue = timeValue;
            MoveAgent.speed = speed;
            MoveAgent.easeType = easeType;
            // Only the curve inside the FSM wrapper is passed on.
            MoveAgent.animEaseType = animEaseType.curve;
            MoveAgent.loopType = loopType;
            MoveAgent.repeat = false;
            MoveAgent.lockAxis = lockAxis;
            MoveAgent.lockPosition = lockPosition;
            // The component keeps this action as ActionEvent until OnExit sets it back to null.
            MoveAgent.ActionEvent = this;
        }


        /// <summary>
        /// The component is left on the object, stopped and disabled. The next OnEnter destroys it
        /// before adding a new one.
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
        /// Clearing MoveAgent makes OnExit skip Stop on the invalid mover; the base class then
        /// sends moverInvalidEvent or finishes.
        /// </summary>
        public override void MoverIsInvalidEvent()
        {
            MoveAgent = null;
            MoveObject = null;
            base.MoverIsInvalidEvent();
        }

    }
}
