/*
 * Computes a point at a given yaw and distance around a character and keeps it current each frame.
 * OnEnter resolves the character from its string ID and borrows a helper object from
 * CommonHelperObjectManager to use as a scratch transform. The helper is parented to the character
 * root, turned by LocalEulerY relative to it, pushed forward by the distance, read into Position,
 * then unparented. OnUpdate repeats this with the stored numeric ID so Position follows the
 * character. OnExit returns the helper to the manager. Any failure on entry leaves Position at
 * ErrorPosition.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
    public class TraceCharacterPosoition : FsmStateAction
	{
		[RequiredField, Tooltip("Character ID")]
		public FsmString TargetID;

        [RequiredField, Tooltip("angle")]
        public FsmFloat LocalEulerY;

        [RequiredField, Tooltip("distance")]
        public FsmFloat Distance;
        public bool AppendTargetRadius;

        [ActionSection("返回值"), RequiredField, Tooltip("返回值Position")]
        public FsmVector3 Position;

        [RequiredField, Tooltip("Error Position")]
        public FsmVector3 ErrorPosition;

        /// <summary>
        /// Zero means no character is being traced; OnEnter and OnExit reset it.
        /// </summary>
        private ulong _traceCharacterID = 0;
        private GameObject _traceHelperObject = null;
        /// <summary>
        /// Fixed on entry, so a radius change or a Distance change made after OnEnter has no
        /// effect.
        /// </summary>
        private float _distance;

        public override void OnEnter()
        {
            // Position is set before any check, so every early Finish leaves the error value in
            // it.
            Position.Value = ErrorPosition.Value;
            _traceCharacterID = 0;
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (!cCharacterManager.ValidUniqueIDStr(TargetID.Value))
            {
                Finish();
                return;
            }
            iCharacterControllerBaseInterface target = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(TargetID.Value));
            if (target == null)
            {
                Finish();
                return;
            }
            _traceHelperObject = CommonHelperObjectManager.Instance.GetInstance();
            if (_traceHelperObject == null)
            {
                Finish();
                return;
            }

            if (AppendTargetRadius)
            {
                // For example, a Distance of 2 with a radius of 0.5 gives 2.5 for the rest of the
                // state.
                _distance = Distance.Value + target.CharacterRadius;
            }
            else
            {
                _distance = Distance.Value;
            }
            _traceCharacterID = target.ID;
            // Parenting at local zero puts the helper on the root's pivot with the root's
            // orientation, so the yaw below is relative to the character.
            _traceHelperObject.transform.parent = target.Root.transform;
            _traceHelperObject.transform.localPosition = Vector3.zero;
            _traceHelperObject.transform.localEulerAngles = Vector3.zero;

            Vector3 tmp = Vector3.zero;
            tmp.y = LocalEulerY.Value;
            _traceHelperObject.transform.localEulerAngles = tmp;

            // Forward here is the root's forward turned by LocalEulerY about the root's up axis. A
            // yaw of 90 with a distance of 2.5 puts the point 2.5 units to the character's right.
            _traceHelperObject.transform.position += _traceHelperObject.transform.forward * _distance;
            Position.Value = _traceHelperObject.transform.position;
            // Detaching stops the helper from following the character between frames; each frame
            // rebuilds it from scratch anyway.
            _traceHelperObject.transform.parent = null;
        }

        /// <summary>
        /// If the character is gone, Position keeps its last value and the action keeps running.
        /// </summary>
        public override void OnUpdate()
        {
            iCharacterControllerBaseInterface target = cCharacterManager.GetCharacterInAllGroup(_traceCharacterID);
            if (target != null && _traceHelperObject != null)
            {
                _traceHelperObject.transform.parent = target.Root.transform;
                _traceHelperObject.transform.localPosition = Vector3.zero;
                _traceHelperObject.transform.localEulerAngles = Vector3.zero;

                Vector3 tmp = Vector3.zero;
                tmp.y = LocalEulerY.Value;
                _traceHelperObject.transform.localEulerAngles = tmp;

                _traceHelperObject.transform.position += _traceHelperObject.transform.forward * _distance;
                Position.Value = _traceHelperObject.transform.position;
                _traceHelperObject.transform.parent = null;
            }
        }

        /// <summary>
        /// The helper is handed back to the manager and the reference is dropped, so it is
        /// discarded only once.
        /// </summary>
        public override void OnExit()
        {
            _traceCharacterID = 0;
            if (_traceHelperObject != null)
            {
                CommonHelperObjectManager.Instance.Discard(_traceHelperObject);
                _traceHelperObject = null;
            }
        }
    }
}
