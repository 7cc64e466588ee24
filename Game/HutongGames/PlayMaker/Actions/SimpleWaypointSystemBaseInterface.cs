/*
 * Base for waypoint-movement actions. It gives subclasses two reporting calls: one for the end of
 * a path and one for a mover that has become invalid. Each call sends its event if one is set;
 * otherwise it finishes the action so the state does not stall.
 */
using Holoville.HOTween;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
    public class SimpleWaypointSystemBaseInterface : FsmStateActionStringValueFilterBase
	{
        [Tooltip("Event to send when the end waypoint is reached.")]
		public FsmEvent finishEvent;

        [Tooltip("Mover is Invalid.")]
        public FsmEvent moverInvalidEvent;

        public void SendEndEvent()
        {
            if (!FsmEvent.IsNullOrEmpty(finishEvent))
            {
                Fsm.Event(finishEvent);
            }
            else
            {
                Finish();
            }
        }
        
        /// <summary>
        /// This is virtual so that subclasses can drop their own references before the event is
        /// sent.
        /// </summary>
        public virtual void MoverIsInvalidEvent()
        {
            if (!FsmEvent.IsNullOrEmpty(moverInvalidEvent))
            {
                Fsm.Event(moverInvalidEvent);
            }
            else
            {
                Finish();
            }
        }
	}
}
