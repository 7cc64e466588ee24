/*
 * Actions that let a state machine drive the movie FSM through MovieControllerModule. One sends an
 * event by name, and the others set a named parameter of type int, bool, float, string, Vector3 or
 * GameObject. Each reads its inputs once in OnEnter, forwards them through SendMovieFsmEvent or an
 * overload of SetMovieFsmParameter, and finishes in the same frame. Nothing is returned to the
 * calling FSM.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SendMovieFsmEvent : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Event.")]
        public FsmEvent sendEvent;
        public override void OnEnter()
        {
            // Only the event's name is passed on, not the FsmEvent object; a null or empty event
            // sends nothing, but the action still finishes.
            if (!FsmEvent.IsNullOrEmpty(sendEvent))
            {
                MovieControllerModule.SendMovieFsmEvent(sendEvent.Name);
            }
            Finish();
        }
    }



    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmIntParameter : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmInt Parameter;
        public override void OnEnter()
        {
            // A null or empty name skips the call; otherwise the value is forwarded as it is,
            // including zero or whatever Value holds for a None variable.
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                MovieControllerModule.SetMovieFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// Bool variant of the int setter; the C# overload chosen follows the type of Parameter.Value,
    /// here bool.
    /// </summary>
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmBoolParameter : FsmStateAction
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
                MovieControllerModule.SetMovieFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// Float variant; as in the other setters, a missing ParameterName turns the action into a
    /// no-op that still finishes.
    /// </summary>
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmFloatParameter : FsmStateAction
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
                MovieControllerModule.SetMovieFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmStringParameter : FsmStateAction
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
                // A null or empty string value is still forwarded; only the parameter name is
                // checked.
                MovieControllerModule.SetMovieFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmVector3Parameter : FsmStateAction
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
                // The Vector3 is passed by value, so later changes to the FSM variable do not
                // reach the movie FSM.
                MovieControllerModule.SetMovieFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class SetMovieFsmGameObjectParameter : FsmStateAction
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
                // The GameObject reference is passed on and may be null; only the name is checked.
                MovieControllerModule.SetMovieFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

}
