/// <summary>
/// One range, open at RangeStart and closed at RangeEnd, with its factor. Start 0 and end 10 match
/// 10 but not 0.
/// </summary>
public class PowerQuellUnit
{
    public float RangeStart;
    public float RangeEnd;
    public float PowerFactor = 1.0f;
    public PowerQuellUnit() { }

    public bool Match(float _factor)
    {
        if(_factor > RangeStart && _factor <= RangeEnd)
            return true;
        return false;
    }
}
