/*
 * Relays integer-parameter animation events from an animated object to the character controller
 * held in Owner. Every event method runs the same check: the six named ones and the thirty-nine
 * numbered slots alike. Owner must be set and its AnimationEventRecived flag must be true; then
 * the same-named method on the owner is called with the parameter unchanged. Owner is the only
 * shared state, and code must assign it before anything reaches the owner. LateUpdate uses the
 * same Owner each frame to keep a rider in place. A second class holds only an owner reference.
 */
using System;
using UnityEngine;
using HayUtil;

/// <summary>
/// Forwards animation events from this object to its Owner. Each event is dropped when there is no
/// owner or the owner is not accepting animation events.
/// </summary>
public class AnimationEventReciverInterface : MonoBehaviour
{
    /// <summary>
    /// Assigned at runtime only; it is not serialized, so it is null until code sets it.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public iCharacterControllerBaseInterface Owner;
  
    /// <summary>
    /// The event name must match this method name exactly, because Unity animation events call
    /// methods by name.
    /// </summary>
    public void ActionCheckPoint(int intPar)
    {
        // The null test comes first and && stops there. An event that fires before Owner is
        // assigned is dropped instead of throwing when the flag is read.
        if (Owner != null && Owner.AnimationEventRecived == true)
        {
            // The int is the value set on the event in the clip. This component neither checks nor
            // maps it, so its meaning belongs to the owner's method.
            Owner.ActionCheckPoint(intPar);
        }
    }

	public void ActionAnimationStart(int intPar)
	{
		// The flag is read on every call rather than cached, so the owner can switch event
		// delivery on and off at any moment without touching this component.
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionAnimationStart(intPar);
        }
	}


	/// <summary>
	/// Like the other named events, this is a plain pass-through. The component keeps no record of
	/// which animations have started or stopped.
	/// </summary>
	public void ActionAnimationStop(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionAnimationStop(intPar);
        }
	}

	public void ActionDamageStart(int intPar)
	{
		// Starts and stops are not paired here. Each is gated on its own at the moment it fires,
		// so whether the owner sees both depends on the flag at both moments.
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionDamageStart(intPar);
        }
	}


	public void ActionDamageStop(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionDamageStop(intPar);
        }
	}
	
	/// <summary>
	/// Follows the same pattern as the other events: it forwards only while the owner accepts
	/// events.
	/// </summary>
	public void SkillShoot(int intPar)
    {
        // The guard is the same for every event. A skill shot timed in a clip is lost if the owner
        // has turned event delivery off at that instant.
        if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.SkillShoot(intPar);
        }
    }

    /// <summary>
    /// Events 01 to 39 are generic slots. Their meaning is decided by the owner, and each one is
    /// forwarded unchanged.
    /// </summary>
    public void ActionCommonEvent01(int intPar)
	{
		if(Owner != null && Owner.AnimationEventRecived == true)
		{
			// Calling a numbered slot on Owner needs the owner interface to declare a method of
			// that exact name, so a new slot must be added there as well as here.
			Owner.ActionCommonEvent01(intPar);
		}
    }

	public void ActionCommonEvent02(int intPar)
	{
		if(Owner != null && Owner.AnimationEventRecived == true)
		{
			Owner.ActionCommonEvent02(intPar);
		}
    }

	public void ActionCommonEvent03(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent03(intPar);
        }
    }

	public void ActionCommonEvent04(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent04(intPar);
        }
    }
	
	public void ActionCommonEvent05(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent05(intPar);
        }
    }

	public void ActionCommonEvent06(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent06(intPar);
        }
    }

	public void ActionCommonEvent07(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent07(intPar);
        }
    }

	public void ActionCommonEvent08(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent08(intPar);
        }
    }

	public void ActionCommonEvent09(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent09(intPar);
        }
    }

	/// <summary>
	/// The slots are independent: one slot's guard result never affects another, and each call
	/// reads Owner afresh.
	/// </summary>
	public void ActionCommonEvent10(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent10(intPar);
        }
    }

	public void ActionCommonEvent11(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent11(intPar);
        }
    }

	public void ActionCommonEvent12(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent12(intPar);
        }
    }

	public void ActionCommonEvent13(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent13(intPar);
        }
    }

	public void ActionCommonEvent14(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent14(intPar);
        }
    }

	public void ActionCommonEvent15(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent15(intPar);
        }
    }

	public void ActionCommonEvent16(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent16(intPar);
        }
    }

	public void ActionCommonEvent17(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent17(intPar);
        }
    }

	public void ActionCommonEvent18(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent18(intPar);
        }
    }

	public void ActionCommonEvent19(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent19(intPar);
        }
    }
    
	/// <summary>
	/// Slot names use two digits, with a leading zero below 10, and an event must use the same
	/// spelling. ActionCommonEvent05 is received; ActionCommonEvent5 is not.
	/// </summary>
	public void ActionCommonEvent20(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent20(intPar);
        }
    }

	public void ActionCommonEvent21(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent21(intPar);
        }
    }

	public void ActionCommonEvent22(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent22(intPar);
        }
    }

	public void ActionCommonEvent23(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent23(intPar);
        }
    }

	public void ActionCommonEvent24(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent24(intPar);
        }
    }


	public void ActionCommonEvent25(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent25(intPar);
        }
    }

	public void ActionCommonEvent26(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent26(intPar);
        }
    }

	public void ActionCommonEvent27(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent27(intPar);
        }
    }

	public void ActionCommonEvent28(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent28(intPar);
        }
    }

	public void ActionCommonEvent29(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent29(intPar);
        }
    }

	public void ActionCommonEvent30(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent30(intPar);
        }
    }

	public void ActionCommonEvent31(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent31(intPar);
        }
    }

	public void ActionCommonEvent32(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent32(intPar);
        }
    }



    public void ActionCommonEvent33(int intPar)
	{
		// Copies of this body differ only in the slot number on both sides. The two numbers must
		// match, or the event lands in the wrong owner handler.
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent33(intPar);
        }
	}

	public void ActionCommonEvent34(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent34(intPar);
        }
	}

	public void ActionCommonEvent35(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent35(intPar);
        }
	}

	public void ActionCommonEvent36(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent36(intPar);
        }
	}

	public void ActionCommonEvent37(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent37(intPar);
        }
	}


	public void ActionCommonEvent38(int intPar)
	{
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent38(intPar);
        }
	}

	public void ActionCommonEvent39(int intPar)
	{
		// Thirty-nine is the highest slot. An event naming ActionCommonEvent40 or above finds no
		// method on this component.
		if (Owner != null && Owner.AnimationEventRecived == true)
        {
            Owner.ActionCommonEvent39(intPar);
        }
    }

    /// <summary>
    /// Keeps the rider aligned with its mount. This runs in LateUpdate, so it happens after
    /// animation has moved the bones this frame.
    /// </summary>
    void LateUpdate()
    {
        // Unlike the event methods, this ignores AnimationEventRecived, so the rider keeps
        // following the mount while animation events are being dropped. Only a missing Owner or a
        // false EquipRider skips it.
        if (Owner != null && Owner.EquipRider)
        {
            Owner.SyncRiderPosition();
        }
    }
}

/// <summary>
/// Holds an owner reference only; it has no event methods.
/// </summary>
public class MecanimaEventReciveInterfaceStringParameter : MonoBehaviour
{

    /// <summary>
    /// This field is public, with neither NonSerialized nor HideInInspector as on the forwarding
    /// receiver's Owner. This class itself never reads it.
    /// </summary>
    public iCharacterControllerBaseInterface Owner;

}
