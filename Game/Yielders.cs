using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shares one WaitForSeconds per wait length, so coroutines that wait the same time over and
/// over allocate nothing.
/// </summary>
public static class Yielders
{
    private static Dictionary<float, WaitForSeconds> mTimeInterval = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds Get(float seconds)
    {
        WaitForSeconds _wait = null;
        if (!mTimeInterval.TryGetValue(seconds, out _wait))
        {
            _wait = new WaitForSeconds(seconds);
            mTimeInterval.Add(seconds, _wait);
        }
        return _wait;
    }
}
