/// <summary>
/// Tracks 64 flags by reference count behind one ulong mask. AddMask increments the counter for
/// each index whose ViMask64.Mask overlaps the argument and sets that bit; DelMask decrements those
/// counters and clears a bit only once its counter drops to zero or below, clamping it back to
/// zero. HasMask is true when any requested bit is set.
/// </summary>
public class MaskCounter64
{
    private ulong _Mask64;
    private int[] _counter = new int[MAX_COUNTER];
    private static readonly uint MAX_COUNTER = 64;
    
    public void AddMask(ulong eMask)
    {
        for (uint ui = 0; ui < MAX_COUNTER; ++ui)
        {
            ulong uiMask = ViMask64.Mask(ui);
            if ((uiMask & eMask) != 0)
            {
                _counter[ui]++;
                _Mask64 |= uiMask;
            }
        }
    }
    
    public void DelMask(ulong eMask)
    {
        for (uint ui = 0; ui < MAX_COUNTER; ++ui)
        {
            ulong uiMask = ViMask64.Mask(ui);
            if ((uiMask & eMask) != 0)
            {
                _counter[ui]--;
                
                if (_counter[ui] <= 0)
                {
                    _Mask64 = _Mask64 & ~uiMask;
                    _counter[ui] = 0;
                }
            }
        }
    }
    
    public bool HasMask(ulong eMask)
    {
        return (_Mask64 & eMask) != 0;
    }
    
    public void Reset()
    {
        _Mask64 = 0;
        for (int i = 0; i < _counter.Length; ++i)
            _counter[i] = 0;
    }
};
