/*
 * Moves the skill user's root in a straight line over the XZ plane toward a target, one step per
 * frame, and fires finishEvent and finishes once it is within finishDistance or has passed the
 * target. OnEnter stores the context in _context and can end early. Otherwise it returns without
 * Finish, so OnUpdate keeps running each frame to move, check and end. Every exit path raises
 * finishEvent when one is set.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillSkillerMoveToPosition : SkillActionInterface
    {
        /// <summary>
        /// This field is set in OnEnter and read by OnUpdate. When it is null, the next OnUpdate
        /// ends the action.
        /// </summary>
        private SkillControllerContext _context;

        [Tooltip("")]
        [RequiredField]
        public FsmVector3 TargetPosition;

        [Tooltip("移动速度")]
        [RequiredField]
        [HasFloatSlider(0.1f, 100)]
        public FsmFloat Speed;

        [RequiredField]
        [Tooltip("结束距离")]
        [HasFloatSlider(0.1f, 5)]
        public FsmFloat finishDistance;

        [Tooltip("抵达目标结束事件")]
        [RequiredField]
        public FsmEvent finishEvent;

        public override void OnEnter()
        {
            // The field is cleared on each entry so that a context from an earlier run is never
            // reused.
            _context = null;
            // Without a target there is nothing to move toward, so the action reports completion
            // immediately.
            if (TargetPosition.IsNone)
            {
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
                return;
            }
            _context = GetSkillControllerContext();
            if (_context == null)
            {
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
                return;
            }
            // Distance is measured on X and Z only, ignoring height differences.
            Vector2 pos1 = new Vector2(_context.mAttackerRef.RootPosition.x, _context.mAttackerRef.RootPosition.z);
            Vector2 pos2 = new Vector2(TargetPosition.Value.x, TargetPosition.Value.z);
            // If the root is already in range, the action finishes here. Otherwise it stays active
            // without calling Finish.
            if (ArpgAUX.PositionDistanceIsLessEqual(pos1, pos2, finishDistance.Value))
            {
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
                return;
            }
        }

        public override void OnUpdate()
        {
            if (_context == null)
            {
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
                return;
            }
            // The target's Y is set to the root's current height and written back to
            // TargetPosition. This keeps LookAt level, but it also changes any FSM vector bound to
            // that field.
            Vector3 pos = TargetPosition.Value;
            pos.y = _context.mAttackerRef.RootPosition.y;
            TargetPosition.Value = pos;
            _context.mAttackerRef.Root.transform.LookAt(TargetPosition.Value, Vector3.up);
            // The step is Speed times smoothed frame time along the new forward. For example,
            // Speed 10 with 0.02 s moves the root 0.2 units that frame.
            _context.mAttackerRef.Root.transform.position += _context.mAttackerRef.Root.transform.forward * Speed.Value * Time.smoothDeltaTime;
            bool finished = false;
            Vector2 pos1 = new Vector2(_context.mAttackerRef.RootPosition.x, _context.mAttackerRef.RootPosition.z);
            Vector2 pos2 = new Vector2(TargetPosition.Value.x, TargetPosition.Value.z);
            if (ArpgAUX.PositionDistanceIsLessEqual(pos1, pos2, finishDistance.Value))
            {
                finished = true;
            }
            // A dot of zero or less means the target is now beside or behind the facing direction,
            // so this step passed it. This ends the move even outside finishDistance.
            var dot = Vector3.Dot((TargetPosition.Value - _context.mAttackerRef.RootPosition).normalized, _context.mAttackerRef.Root.transform.forward);
            if (dot <= 0)
            {
                finished = true;
            }
            if (finished)
            {
                // The final root position is reported to the context before completion is
                // signalled.
                _context.SetAttackerPosition(_context.mAttackerRef.RootPosition);
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
                return;
            }
        }
    }
}
