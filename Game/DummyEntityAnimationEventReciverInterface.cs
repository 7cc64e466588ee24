/*
 * Supplies a receiver for every event name that AnimationEventReciverInterface handles, each with
 * an empty body. An object can then play clips carrying those events without an owner to forward
 * them to. It has no fields and no owner, and the int parameter is accepted and discarded. Start
 * switches the component off straight away, since nothing here needs per-frame updates.
 */
using UnityEngine;
using HayUtil;

public class DummyEntityAnimationEventReciverInterface : MonoBehaviour
{
    /// <summary>
    /// Disabling the behaviour does not stop animation events from reaching it. It only stops its
    /// per-frame callbacks.
    /// </summary>
    void Start()
    {
        // Start runs once, before the first Update, so the component is off from its first frame.
        // It keeps no state that the switch could affect.
        this.enabled = false;
    }
    /// <summary>
    /// Each empty method matches an event name on AnimationEventReciverInterface. The two method
    /// lists must stay in step, or an event on this object will find no receiver.
    /// </summary>
    public void ActionCheckPoint(int intPar)
    {
    }

    /// <summary>
    /// An empty body still counts as a receiver: the event is consumed here and its value is thrown
    /// away.
    /// </summary>
    public void ActionAnimationStart(int intPar)
    {
    }


    public void ActionAnimationStop(int intPar)
    {
    }

    public void ActionDamageStart(int intPar)
    {
    }


    public void ActionDamageStop(int intPar)
    {
    }

    /// <summary>
    /// Keeps the forwarding receiver's exact name, without the Action prefix, because events are
    /// matched by method name.
    /// </summary>
    public void SkillShoot(int intPar)
    {
    }

    /// <summary>
    /// Generic slots 01 to 39, matching the forwarding receiver one for one.
    /// </summary>
    public void ActionCommonEvent01(int intPar)
    {
    }

    public void ActionCommonEvent02(int intPar)
    {
    }

    public void ActionCommonEvent03(int intPar)
    {
    }

    public void ActionCommonEvent04(int intPar)
    {
    }

    public void ActionCommonEvent05(int intPar)
    {
    }

    public void ActionCommonEvent06(int intPar)
    {
    }

    public void ActionCommonEvent07(int intPar)
    {
    }

    public void ActionCommonEvent08(int intPar)
    {
    }

    public void ActionCommonEvent09(int intPar)
    {
    }

    public void ActionCommonEvent10(int intPar)
    {
    }

    public void ActionCommonEvent11(int intPar)
    {
    }

    public void ActionCommonEvent12(int intPar)
    {
    }

    public void ActionCommonEvent13(int intPar)
    {
    }

    public void ActionCommonEvent14(int intPar)
    {
    }

    public void ActionCommonEvent15(int intPar)
    {
    }

    public void ActionCommonEvent16(int intPar)
    {
    }

    public void ActionCommonEvent17(int intPar)
    {
    }

    public void ActionCommonEvent18(int intPar)
    {
    }

    public void ActionCommonEvent19(int intPar)
    {
    }

    /// <summary>
    /// Two-digit numbering matters here too: the names must be spelled exactly as in the forwarding
    /// receiver.
    /// </summary>
    public void ActionCommonEvent20(int intPar)
    {
    }

    public void ActionCommonEvent21(int intPar)
    {
    }

    public void ActionCommonEvent22(int intPar)
    {
    }

    public void ActionCommonEvent23(int intPar)
    {
    }

    public void ActionCommonEvent24(int intPar)
    {
    }


    public void ActionCommonEvent25(int intPar)
    {
    }

    public void ActionCommonEvent26(int intPar)
    {
    }

    public void ActionCommonEvent27(int intPar)
    {
    }

    public void ActionCommonEvent28(int intPar)
    {
    }

    public void ActionCommonEvent29(int intPar)
    {
    }

    public void ActionCommonEvent30(int intPar)
    {
    }

    public void ActionCommonEvent31(int intPar)
    {
    }

    public void ActionCommonEvent32(int intPar)
    {
    }



    public void ActionCommonEvent33(int intPar)
    {
    }

    public void ActionCommonEvent34(int intPar)
    {
    }

    public void ActionCommonEvent35(int intPar)
    {
    }

    public void ActionCommonEvent36(int intPar)
    {
    }

    public void ActionCommonEvent37(int intPar)
    {
    }


    public void ActionCommonEvent38(int intPar)
    {
    }

    /// <summary>
    /// Slot 39 ends the list, as it does in the forwarding receiver.
    /// </summary>
    public void ActionCommonEvent39(int intPar)
    {
    }
}
