/*
 * Frame driver for delayed callbacks. The static Register methods queue DelayDelegateItem objects
 * in one shared list and create the hidden host object on first use, and Update ticks each pending
 * item once per frame. It also measures unscaled frame time as realDeltaTime, which items in
 * real-time mode read.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class DelayedDelegate : MonoBehaviour
{
    #region singleton
    private static DelayedDelegate mInstance = null;
    public static DelayedDelegate Instance
    {
        get
        {
            if(mInstance == null)
            {
                GameObject newObject = new GameObject("DelayDelegateObj");

                mInstance = newObject.AddComponent<DelayedDelegate>();
            }

            return DelayedDelegate.mInstance; 
        }
    }
    #endregion

    /// <summary>
    /// The list is static, so queued items live outside any host instance; Reset empties it and
    /// drops pending callbacks without running them.
    /// </summary>
    static List<DelayDelegateItem> mDelayItems = new List<DelayDelegateItem>();

    static float mRealDeltaTime = 0.0f;
    public static float realDeltaTime { get { return mRealDeltaTime; } }

    static float mLastRealTimestamp = 0.0f;
    
    public static void Register(float delayTimeDuration, DelayDelegateItem.DelayedDelegateCallback delegateCallback, Hashtable paramsHashtable)
    {
        // Creating the component is what starts the Update calls; without a host object, queued
        // items would never tick.
        if (DelayedDelegate.mInstance == null)
        {
            GameObject newObject = new GameObject("DelayDelegateObj");

            DelayedDelegate.mInstance = newObject.AddComponent<DelayedDelegate>();
        }
        mDelayItems.Add(new DelayDelegateItem(delayTimeDuration, delegateCallback, paramsHashtable));
    }

    public static void Register(int delayFrameCount, DelayDelegateItem.DelayedDelegateCallback delegateCallback, Hashtable paramsHashtable)
    {
        if (DelayedDelegate.mInstance == null)
        {
            GameObject newObject = new GameObject("DelayDelegateObj");

            DelayedDelegate.mInstance = newObject.AddComponent<DelayedDelegate>();
        }
        mDelayItems.Add(new DelayDelegateItem(delayFrameCount, delegateCallback, paramsHashtable));
    }

    public static void RegisterNoArgs(float delayTimeDuration, DelayDelegateItem.DelayedDelegateCallbackNoArgs delegateCallback)
    {
        if (DelayedDelegate.mInstance == null)
        {
            GameObject newObject = new GameObject("DelayDelegateObj");

            DelayedDelegate.mInstance = newObject.AddComponent<DelayedDelegate>();
        }
        mDelayItems.Add(new DelayDelegateItem(delayTimeDuration, delegateCallback));
    }

    public static void RegisterNoArgs(int delayFrameCount, DelayDelegateItem.DelayedDelegateCallbackNoArgs delegateCallback)
    {
        if (DelayedDelegate.mInstance == null)
        {
            GameObject newObject = new GameObject("DelayDelegateObj");

            DelayedDelegate.mInstance = newObject.AddComponent<DelayedDelegate>();
        }
        mDelayItems.Add(new DelayDelegateItem(delayFrameCount, delegateCallback));
    }
    
    public static void Reset()
    {
        mDelayItems.Clear();
    }

    void Awake()
    {
        // The host is kept across scene loads so pending delays survive, and the first
        // realDeltaTime is measured from this timestamp.
        GameObject.DontDestroyOnLoad(gameObject);
        mLastRealTimestamp = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        DelayDelegateItem curItem;
        // Walking backward means Remove shifts only entries already visited. Items that a callback
        // registers during the loop land past the start index, so they first tick next frame. A
        // fired item is removed on the following frame, not the one it fires in.
        for (int i = mDelayItems.Count - 1; i >= 0; --i)
        {
            curItem = mDelayItems[i];
            if (curItem.IsProcessed)
            {
                mDelayItems.Remove(curItem);
            }
            else 
            {
                curItem.Update();
            }
        }
        // This is computed after the items run, so items see the previous frame's real delta.
        mRealDeltaTime = Time.realtimeSinceStartup - mLastRealTimestamp;
        mLastRealTimestamp = Time.realtimeSinceStartup;
    }
}
