/*
 * Describes one pending callback that fires after a number of frames or an amount of time, counted
 * only by calls to its Update. DelayedDelegate builds these items, calls Update on them once per
 * frame and removes them once IsProcessed turns true. Each item fires at most once: after firing
 * it clears both callbacks and goes inactive.
 */
using System.Collections;
using UnityEngine;

public class DelayDelegateItem
{
    public delegate void DelayedDelegateCallback(Hashtable paramsHashtable);
    public delegate void DelayedDelegateCallbackNoArgs();

    private enum DelayType
    {
        eTime,
        eFrame,
    }

    private bool mbActive;
    private DelayType mDelayType;
    /// <summary>
    /// Defaults for the delay kind the constructor does not choose; Update reads only the field
    /// that matches mDelayType.
    /// </summary>
    private float mDelayTimeDuration = float.MaxValue;
    private int mDelayFrameCount = int.MaxValue;
    private float mTimer = 0.0f;
    private int mCounter = 0;
    private Hashtable mParamHashtable;
    private DelayedDelegateCallback mDelegateCallback;
    private DelayedDelegateCallbackNoArgs mDelegateCallbackNoArgs;
    private bool mbUseRealTime;

    /// <summary>
    /// If delayTimeDuration less than 0 then mean delay by RealTimeSinceStartup.
    /// </summary>
    /// <param name="delayTimeDuration"></param>
    /// <param name="delegateCallback"></param>
    public DelayDelegateItem(float delayTimeDuration, DelayedDelegateCallback delegateCallback, Hashtable paramsHashtable)
    {
        mbActive = true;
        // A negative duration selects unscaled real time and its absolute value is the delay, so
        // -0.5 waits 0.5 real seconds while 0.5 waits 0.5 scaled seconds.
        mDelayTimeDuration = Mathf.Abs(delayTimeDuration);
        mDelegateCallback = delegateCallback;
        mDelayType = DelayType.eTime;
        mParamHashtable = paramsHashtable;
        mbUseRealTime = (delayTimeDuration < 0.0f);
    }

    public DelayDelegateItem(int delayFrameCount, DelayedDelegateCallback delegateCallback, Hashtable paramsHashtable)
    {
        mbActive = true;
        mDelayFrameCount = delayFrameCount;
        mDelegateCallback = delegateCallback;
        mDelayType = DelayType.eFrame;
        mParamHashtable = paramsHashtable;
    }

    /// <summary>
    /// If delayTimeDuration less than 0 then mean delay by RealTimeSinceStartup.
    /// </summary>
    /// <param name="delayTimeDuration"></param>
    /// <param name="delegateCallback"></param>
    public DelayDelegateItem(float delayTimeDuration, DelayedDelegateCallbackNoArgs delegateCallback)
    {
        mbActive = true;
        mDelayTimeDuration = Mathf.Abs(delayTimeDuration);
        mDelegateCallbackNoArgs = delegateCallback;
        mDelayType = DelayType.eTime;
        mbUseRealTime = (delayTimeDuration < 0.0f);
    }

    public DelayDelegateItem(int delayFrameCount, DelayedDelegateCallbackNoArgs delegateCallback)
    {
        mbActive = true;
        mDelayFrameCount = delayFrameCount;
        mDelegateCallbackNoArgs = delegateCallback;
        mDelayType = DelayType.eFrame;
    }

    public bool IsProcessed
    {
        get { return !mbActive; }
    }

    /// <summary>
    /// Cancels the item: Update then does nothing, and the owner removes it.
    /// </summary>
    public void MarkProcessed()
    {
        mbActive = false;
    }

    public void Update()
    {
        if (!mbActive)
        {
            return;
        }
        switch (mDelayType)
        {
            case DelayType.eFrame:
                {
                    // The check runs before the increment, so for a count of N the callback fires
                    // on call N+2. With N = 2 the counter reads 0, 1 and 2 on the first three
                    // calls and 3 on the fourth, which fires. A negative count fires on the first
                    // call.
                    if (mCounter > mDelayFrameCount)
                    {
                        if (mDelegateCallback != null)
                        {
                            mDelegateCallback(mParamHashtable);
                        }
                        if (mDelegateCallbackNoArgs != null)
                        {
                            mDelegateCallbackNoArgs();
                        }
                        // Clearing the delegates drops references to their targets, and with
                        // mbActive false a second firing cannot happen.
                        mDelegateCallback = null;
                        mDelegateCallbackNoArgs = null;
                        mbActive = false;
                    }
                    ++mCounter;
                }
                break;
            case DelayType.eTime:
                {
                    // The comparison is strict and time is added after the check, so firing
                    // happens on the first call after the accumulated time exceeds the duration. A
                    // zero duration still needs one earlier call to add time.
                    if (mTimer > mDelayTimeDuration)
                    {
                        if (mDelegateCallback != null)
                        {
                            mDelegateCallback(mParamHashtable);
                        }
                        if (mDelegateCallbackNoArgs != null)
                        {
                            mDelegateCallbackNoArgs();
                        }
                        mDelegateCallback = null;
                        mDelegateCallbackNoArgs = null;
                        mbActive = false;
                    }
                    // Real-time mode uses the delta DelayedDelegate measured at the end of its
                    // previous Update, because items run before that value is refreshed.
                    mTimer += mbUseRealTime ? DelayedDelegate.realDeltaTime : Time.deltaTime;
                }
                break;
        }
    }
}
