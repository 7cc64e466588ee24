/*
 * Timer event carrying an int parameter plus two recorded start times.
 */
using UnityEngine;

public class SkillTimerEvent_WithIntPar : TimerEventObject
{
    public int _mIntParamter;
    public float _mTimerStartTime;
    public float _mTimerDeltaStartTime;
}
