/*
 * Moves the owner object along a cubic Bezier curve from a start position to a target position,
 * then sends the finish event. OnEnter checks the inputs, snaps the object to the start, builds
 * the two control points and works out the first curve point. Each OnUpdate then places the object
 * on the point computed the frame before and computes the next one. The curve state lives in
 * private fields shared by both methods, so OnUpdate relies on OnEnter having run through without
 * ending early.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// 沿着fsm传进来的贝塞尓曲线point，行进。
	/// </summary>
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
    public class ManualMoveObjectByBeizerPath : FsmStateAction
	{
		[RequiredField]
		[Tooltip("Mover")]
		public FsmOwnerDefault Mover;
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
        [Tooltip("Event to send when the Finish Distance is reached.")]
        public FsmEvent finishEvent;

        /// <summary>
        /// The owner is resolved in OnEnter and used by OnUpdate without a null check; a null owner
        /// ends the action before any update runs.
        /// </summary>
        GameObject MoveObject;

        /// <summary>
        /// Travel time is the straight-line distance divided by speed. For example, start (0,0,0),
        /// target (10,0,0) and speed 5 give 2 seconds. The curve parameter is elapsed time over
        /// total time, so a bent curve takes the same time as a straight one.
        /// </summary>
        float _totalBeizerTime;
        float _restBeizerTime;

        Vector3 _mStartPos = Vector3.zero;
        Vector3 _mStartControl = Vector3.zero;
        Vector3 _mTargetPos = Vector3.zero;
        Vector3 _mTargetControl = Vector3.zero;

        Vector3 _mNextBeizerPosition = Vector3.zero;
        public override void OnEnter()
        {
            // Without a finish event the action finishes immediately and never moves the object.
            if (FsmEvent.IsNullOrEmpty(finishEvent)) {
                Finish();
                return;
            }
            MoveObject = Fsm.GetOwnerDefaultTarget(Mover);
            if (null == MoveObject) {
                MoveEndEvent();
                return;
            }
            if (Speed.Value <= 0f) {
                MoveEndEvent();
                return;
            }

            float dis = Vector3.Distance(StartPosition.Value, TargetPosition.Value);
            // Endpoints closer than 0.1 end the move, which also keeps the total time below from
            // being near zero.
            if (dis < 0.1f) {
                MoveEndEvent();
                return;
            }

            _totalBeizerTime = dis / Speed.Value;
            _restBeizerTime = _totalBeizerTime;

            _mStartPos = StartPosition.Value;
            MoveObject.transform.position = _mStartPos;
            // Control offsets are given in the mover's local space and scaled by the endpoint
            // distance. A factor of (0,1,0) on a 10-unit path puts the control point 10 units
            // along the mover's local up axis, and TransformVector also applies the transform's
            // scale.
            _mStartControl = _mStartPos + MoveObject.transform.TransformVector(StartControlDeltaFactor.Value) * dis;

            _mTargetPos = TargetPosition.Value;
            _mTargetControl = TargetPosition.Value + MoveObject.transform.TransformVector(TargetControlDeltaFactor.Value) * dis;

            // each update
            _restBeizerTime = Mathf.Clamp(_restBeizerTime - Time.smoothDeltaTime, 0, _totalBeizerTime);
            ArpgAUX.GetBezierPoint3D(ref _mStartPos, ref _mStartControl, ref _mTargetPos, ref _mTargetControl, (_totalBeizerTime - _restBeizerTime) / _totalBeizerTime, ref _mNextBeizerPosition);
            MoveObject.transform.LookAt(_mNextBeizerPosition);
        }

        public override void OnUpdate()
        {
            // The object runs one frame behind the parameter: it takes the point computed on the
            // previous frame before the next one is evaluated.
            MoveObject.transform.position = _mNextBeizerPosition;

            _restBeizerTime = Mathf.Clamp(_restBeizerTime - Time.smoothDeltaTime, 0, _totalBeizerTime);

            if (_restBeizerTime > 0.0f) {
                ArpgAUX.GetBezierPoint3D(ref _mStartPos, ref _mStartControl, ref _mTargetPos, ref _mTargetControl, (_totalBeizerTime - _restBeizerTime) / _totalBeizerTime, ref _mNextBeizerPosition);
                // The object turns toward the next point only when that point is more than 0.02
                // away, so the facing is never set from a near-zero direction.
                if (ArpgAUX.PositionDistanceIsGreater(MoveObject.transform.position, _mNextBeizerPosition, 0.02f)) {
                    MoveObject.transform.LookAt(_mNextBeizerPosition);
                }
            } else {
                // Once the remaining time reaches zero, no new point is computed and the move ends
                // with the object at the point applied above.
                MoveEndEvent();
            }
        }

        void MoveEndEvent()
        {
            if (!FsmEvent.IsNullOrEmpty(finishEvent)) {
                Fsm.Event(finishEvent);
            }
            Finish();
        }
	}
}
