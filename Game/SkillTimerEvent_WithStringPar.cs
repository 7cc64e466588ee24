/*
 * Timer event carrying a string parameter, empty by default, plus start times.
 */
using UnityEngine;

public class SkillTimerEvent_WithStringPar : TimerEventObject
{
    public float _mTimerStartTime;
    public float _mTimerDeltaStartTime;
    public string _mStringParamter = string.Empty;
}
