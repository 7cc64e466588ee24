/*
 * OnEnable starts an endless coroutine that waits 30 seconds of scaled game time and then asks the
 * assigned AudioClipManager to free clips idle past its delay, repeating until the coroutine is
 * stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// @[释放音频剪辑工具器]
/// </summary>
public class cReleaseUnusedAudioClipHelper : MonoBehaviour
{
    private static readonly float mCheckTimeStep = 30;

    /// <summary>
    /// 对应的音频剪辑管理器
    /// </summary>
    public AudioClipManager mAudioClipManager;

    private void OnEnable ()
    {
        StartCoroutine (ReleaseUnusedAudio ());
    }

    IEnumerator ReleaseUnusedAudio ()
    {
        while (true)
        {
            yield return new WaitForSeconds (mCheckTimeStep);

            mAudioClipManager.AutoReleaseAuidoClip ();
        }
    }
}
