/*
 * Stores the latest position reported for each hero slot together with the frame it arrived on;
 * readers call IsValid before Position to skip stale entries.
 */
using UnityEngine;

/// <summary>
/// 出战英雄(POS1-POS4)每帧上报的位置, 供镜头跟随读取.
/// 一个位置只在上报的当帧和下一帧有效, 英雄死亡或离场不再上报后自然失效.
/// </summary>
public class HeroPositionSyncManager
{
    static readonly Vector3[] mPositions = new Vector3[(int)HeroPosEnum.POS_MAX];
    /// <summary>
    /// The initializer has four entries, so POS_MAX must be 4; starting at -2 keeps every slot
    /// invalid on frames 0 and 1 before any report.
    /// </summary>
    static readonly int[] mSyncFrames = new int[(int)HeroPosEnum.POS_MAX] { -2, -2, -2, -2 };

    public static void SyncPosition(HeroPosEnum _pos, Vector3 _position)
    {
        if (_pos < HeroPosEnum.POS1 || _pos >= HeroPosEnum.POS_MAX)
        {
            return;
        }
        mPositions[(int)_pos] = _position;
        mSyncFrames[(int)_pos] = Time.frameCount;
    }

    public static bool IsValid(HeroPosEnum _pos)
    {
        if (_pos < HeroPosEnum.POS1 || _pos >= HeroPosEnum.POS_MAX)
        {
            return false;
        }
        // Example: reported at frame 100, valid on frames 100 and 101, invalid from 102.
        return Time.frameCount - mSyncFrames[(int)_pos] <= 1;
    }

    public static Vector3 Position(HeroPosEnum _pos)
    {
        // Returns the last stored value even when stale; only IsValid tells whether it is current.
        return mPositions[(int)_pos];
    }
}
