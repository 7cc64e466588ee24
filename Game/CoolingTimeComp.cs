/*
 * Counts down in real seconds on a game object that survives scene loads. StartCooling sets the
 * id, duration and callback, and Update subtracts the elapsed realtimeSinceStartup, so
 * Time.timeScale does not slow it. Once the remaining time is zero or less, Update calls the
 * callback with the id and destroys the object.
 */
using UnityEngine;

public class CoolingTimeComp : MonoBehaviour
{
    public delegate void CoolingEnd(int id);

    private bool mIsInCooling = false;
    private float mLastRealTimestamp = 0;
    private float mLastTime = 0;
    private CoolingEnd coolingEnd = null;

    int mId = 0;

    public void StartCooling(int id, int time, CoolingEnd coolingEnd)
    {
        mId = id;
        
        mLastTime = time;
        mIsInCooling = true;
        mLastRealTimestamp = Time.realtimeSinceStartup;
        this.coolingEnd = coolingEnd;

    }

    public int GetLastTime()
    {
        // Truncates and adds one, so 2.3 seconds left reads as 3, and exactly 2.0 also reads as 3.
        return (int)mLastTime + 1;
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (mIsInCooling)
        {
            mLastTime -= Time.realtimeSinceStartup - mLastRealTimestamp;
            mLastRealTimestamp = Time.realtimeSinceStartup;
        }

        if (mLastTime <= 0)
        {
            if (null != coolingEnd)
            {
                coolingEnd(mId);
            }

            Destroy(gameObject);
        }
    }
}
