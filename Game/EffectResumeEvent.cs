/*
 * Timer event that carries a reference to an effect instance controller.
 */
using UnityEngine;
public class EffectResumeEvent : TimerEventObject
{
    public EffectInstanceController mEffectInstanceControllerRef = null;
}
