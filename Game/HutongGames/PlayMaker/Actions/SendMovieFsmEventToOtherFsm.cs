/*
 * Variants of the movie FSM actions that also pass the calling FSM's owner to
 * MovieControllerModule, through SendMovieFsmEventOther or an overload of
 * SetMovieFsmParameterOther. One class sends an event by name. The rest set a named parameter of
 * type int, bool, float, string, Vector3 or GameObject. Each does its work once in OnEnter and
 * finishes in the same frame, returning nothing to the calling FSM.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SendMovieFsmEventToOtherFsm : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Event.")]
        public FsmEvent sendEvent;
        public override void OnEnter()
        {
            if (!FsmEvent.IsNullOrEmpty(sendEvent))
            {
                // Fsm.Owner, the component that runs this action's FSM, goes along with the event
                // name; a null or empty event skips the call but still finishes.
                MovieControllerModule.SendMovieFsmEventOther(this.Fsm.Owner,sendEvent.Name);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmIntParameterToOtherFsm : FsmStateAction
    {
        
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmInt Parameter;
        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // The owner is read at call time, so the same action placed in different FSMs
                // passes a different owner each time.
                MovieControllerModule.SetMovieFsmParameterOther(this.Fsm.Owner,ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmBoolParameterToOtherFsm : FsmStateAction
    {
        
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmBool Parameter;
        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Bool variant; the overload is chosen by the type of Parameter.Value, and the
                // owner is always passed first.
                MovieControllerModule.SetMovieFsmParameterOther(this.Fsm.Owner,ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmFloatParameterToOtherFsm : FsmStateAction
    {
        
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmFloat Parameter;
        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Float variant; a null or empty ParameterName skips the module call, but the
                // action still finishes.
                MovieControllerModule.SetMovieFsmParameterOther(this.Fsm.Owner,ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmStringParameterToOtherFsm : FsmStateAction
    {
        
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmString Parameter;
        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // The string value is forwarded even when it is null or empty; only the name is
                // checked.
                MovieControllerModule.SetMovieFsmParameterOther(this.Fsm.Owner,ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmVector3ParameterToOtherFsm : FsmStateAction
    {
        
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmVector3 Parameter;
        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // The Vector3 is copied into the call, so later edits to the FSM variable are not
                // seen by the receiver.
                MovieControllerModule.SetMovieFsmParameterOther(this.Fsm.Owner,ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmGameObjectParameterToOtherFsm : FsmStateAction
    {
        
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmGameObject Parameter;
        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // The GameObject reference is forwarded as it is and may be null.
                MovieControllerModule.SetMovieFsmParameterOther(this.Fsm.Owner,ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }
}
