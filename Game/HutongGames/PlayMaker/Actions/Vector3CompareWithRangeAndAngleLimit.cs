/*
 * Tests whether a target position lies within a range and an angle of a host object's facing,
 * ignoring height, and fires a match or no-match event. OnEnter checks the inputs, runs one
 * comparison and finishes unless everyFrame is set, in which case OnUpdate repeats it every frame.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Vector3)]
	[Tooltip("")]
	public class Vector3CompareWithRangeAndAngleLimit : FsmStateAction
	{
        public Vector3CompareWithRangeAndAngleLimit()
        {
        }

        [RequiredField]
        [Tooltip("The first float variable.")]
        public FsmGameObject Host;

        [Tooltip("The second float variable.")]
        [RequiredField]
        public FsmVector3 TargetPosition;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat MaxRange;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat MaxAngle;

        [Tooltip("")]
        public FsmEvent MatchEvent;

        [Tooltip("")]
        public FsmEvent NoMatchEvent;

        [Tooltip("Repeat every frame. Useful if the variables are changing and you're waiting for a particular result.")]
        public bool everyFrame;

        public override void Reset()
        {
            // Only the events and the flag are cleared; Host, TargetPosition, MaxRange and
            // MaxAngle keep their values.
            this.MatchEvent = null;
            this.NoMatchEvent = null;
            this.everyFrame = false;
        }

        public override void OnEnter()
        {
            // A missing host or a range or angle of zero or less finishes without sending either
            // event.
            if (Host.Value == null || MaxRange.Value <= 0 || MaxAngle.Value <= 0)
            {
                Finish();
                return;
            }
            this.DoCompare();
            if (!this.everyFrame)
            {
                this.Finish();
            }
        }

        public override void OnUpdate()
        {
            this.DoCompare();
        }

        private void DoCompare()
        {
            Vector3 trgetPos = TargetPosition.Value;
            // The target is put at the host's height, so vertical distance counts toward neither
            // range nor angle.
            trgetPos.y = Host.Value.transform.position.y;
            // The range is tested first; a target out of range sends NoMatchEvent without the
            // angle test.
            if(ArpgAUX.PositionDistanceIsLessEqual(Host.Value.transform.position,trgetPos,MaxRange.Value))
            {
                Vector3 fromHostGoToTarget = trgetPos - Host.Value.transform.position;
                // Vector3.Angle gives 0 to 180 degrees either side of forward, so MaxAngle 45
                // accepts a 90-degree arc.
                if(Vector3.Angle(fromHostGoToTarget.normalized,Host.Value.transform.forward)<= MaxAngle.Value)
                {
                    this.Fsm.Event(this.MatchEvent);
                }
                else
                {
                    this.Fsm.Event(this.NoMatchEvent);
                }
            }
            else
            {
                this.Fsm.Event(this.NoMatchEvent);
            }

        }

        public override string ErrorCheck()
        {
            // The editor warns only when both events are unset.
            return (FsmEvent.IsNullOrEmpty(this.MatchEvent) && FsmEvent.IsNullOrEmpty(this.NoMatchEvent)) ? "Action sends no events!" : string.Empty;
        }
    }
}
