/*
 * Base timer event that adds a time interval, a frame interval, a loop flag and a unique ID, each
 * also exposed through a read-only property. Reset restores the declared defaults.
 */
using UnityEngine;
using HayUtil;

public class TimerEventObject : BaseEventObject
{
    public float TimeTicker
    {
        get { return mTimeTicker; }
    }
    public uint FrameTicker
    {
        get { return mFrameDeltaTicker; }
    }
    public bool IsLoop
    {
        get { return mIsLoopMode; }
    }
    public uint UniqueID
    {
        get { return mUniqueTimerID; }
    }
    
    //时间间隔
    public float mTimeTicker = 1.0f ;
    //帧时间间隔（:1/10000）
    public uint mFrameDeltaTicker = 0 ;
    //是否为循环时间事件
    public bool mIsLoopMode = false;

    public uint mUniqueTimerID = 0;

    /// <summary>
    /// The shown subclasses call this first and then clear their own fields.
    /// </summary>
    public override void Reset()
    {
        mTimeTicker = 1.0f;
        mFrameDeltaTicker = 0;
        mIsLoopMode = false;
        mUniqueTimerID = 0;
    }
}
