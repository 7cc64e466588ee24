/// <summary>
/// OnStandby is 0, so a default TimerState reads as standby.
/// </summary>
public enum TimerState
{
    ///<summary>
    ///Ready to start
    ///</summary>
    OnStandby,
    ///<summary>
    ///Timer start
    ///</summary>
    OnTicker,
}
