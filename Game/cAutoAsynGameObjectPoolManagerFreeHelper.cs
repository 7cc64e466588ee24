/*
 * Drives periodic maintenance of an AsynGameObjectPoolManager. Two endless coroutines call its
 * AutoShutdownPool and AutoDestoryPool after waits read from that manager's static intervals.
 * Update hands the discard queue to ProcessAllDiscardGameObject every frame and calls
 * KillAllDestoryGameObject on frames that are multiples of mAutoDestoryGameObjectTimeTicker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cAutoAsynGameObjectPoolManagerFreeHelper : MonoBehaviour
{
    /// <summary>
    /// Must be set before the first Update and before StartAutoFree, since both dereference it.
    /// </summary>
    public AsynGameObjectPoolManager mGameObjectPoolManagerRef = null;
    //----------------------------------------------
    public void StartAutoFree()
    {
        StartCoroutine(AutoShutdownPool());
        StartCoroutine(AutoDestoryPool());
    }
    private IEnumerator AutoShutdownPool()
    {
        while (true)
        {
            // The interval is read before each wait, so a change applies from the next cycle.
            yield return new WaitForSeconds(AsynGameObjectPoolManager.mAutoCheckGameObjectPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoShutdownPool();
        }
    }
    //----------------------------------------------
    private IEnumerator AutoDestoryPool()
    {
        while (true)
        {
            yield return new WaitForSeconds(AsynGameObjectPoolManager.mAutoDestoryPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoDestoryPool();
        }
    }
    private void Update()
    {
        mGameObjectPoolManagerRef.ProcessAllDiscardGameObject();
        // The ticker must be non-zero, or the modulo throws.
        if (Time.frameCount % AsynGameObjectPoolManager.mAutoDestoryGameObjectTimeTicker == 0)
        {
            AsynGameObjectPoolManager.KillAllDestoryGameObject();
        }
    }
}
