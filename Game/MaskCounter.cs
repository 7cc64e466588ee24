//多状态支持，通过计数的方式
public class MaskCounter
{
    private uint _Mask;
    private int[] _counter = new int[MAX_COUNTER];
    /// <summary>
    /// Static fields are initialized before instance fields, so the 32-slot array is sized
    /// correctly despite this declaration order.
    /// </summary>
    private static readonly uint MAX_COUNTER = 32;

    public void AddMask(uint eMask)
    {
        for (uint ui = 0; ui < MAX_COUNTER; ++ui)
        {
            uint uiMask = ViMask32.Mask(ui);
            // One counter per index; adding the same bit twice needs two DelMask calls before the
            // bit clears.
            if ((uiMask & eMask) != 0)
            {
                _counter[ui]++;
                _Mask |= uiMask;
            }
        }
    }

    public void DelMask(uint eMask)
    {
        for (uint ui = 0; ui < MAX_COUNTER; ++ui)
        {
            uint uiMask = ViMask32.Mask(ui);
            if ((uiMask & eMask) != 0)
            {
                _counter[ui]--;

                // A delete without a matching add drives the counter to -1, which is clamped back
                // to 0 with the bit cleared, so extra deletes cannot build up debt.
                if (_counter[ui] <= 0)
                {
                    _Mask = _Mask & ~uiMask;
                    _counter[ui] = 0;
                }
            }
        }
    }

    public bool HasMask(uint eMask)
    {
        // True when any one of the requested bits is set, not only when all of them are.
        return (_Mask & eMask) != 0;
    }

    public void Reset()
    {
        _Mask = 0;
        for (int i = 0; i < _counter.Length; ++i)
            _counter[i] = 0;
    }
};
