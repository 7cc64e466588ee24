/*
 * A PlayMaker state action that holds a state until a set number of frames have passed since
 * entering it, then finishes and sends an optional event. OnEnter records the start frame and the
 * delay, and OnUpdate compares the elapsed frames against them.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory(ActionCategory.Time)]
    [Tooltip("Delays a State from finishing by the specified time. NOTE: Other actions continue, but FINISHED can't happen before Time.")]
    public class WaitFrame : FsmStateAction
    {
        [RequiredField]
        public FsmInt frame;
    
        public FsmEvent finishEvent;

        int startFrame;
        int delayFrame;


        public override void Reset()
        {
            startFrame  = 1;
            finishEvent = null;
        }

        public override void OnEnter()
        {
			startFrame = Time.frameCount;
			// The delay is read once here, so changing frame later in the state has no effect.
			delayFrame = frame.Value;

			// With a frame value of zero or less, elapsed is 0 and the action finishes on entry.
			if(Time.frameCount - startFrame >= delayFrame)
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
            // For example, entered at frame 100 with frame 3, this passes at frame 103.
            if(Time.frameCount - startFrame >= delayFrame)
			{
            	Finish();
				if (!FsmEvent.IsNullOrEmpty(finishEvent))
				{
					Fsm.Event(finishEvent);
				}
			}
		
        }

    }
}
