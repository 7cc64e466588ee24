/*
 * Runs the download as a coroutine on this component; StartLoad first clears the previous error.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 用WWW加载一个地址。无论成败都回调CompleteCallback(WWW)，失败时ErrorMsg为WWW的错误
/// </summary>
public class WWWLoadTask : AsyncLoadBase
{
    public void StartLoad(string url)
    {
        ErrorMsg = null;
        StartCoroutine(Load(url));
    }

    IEnumerator Load(string url)
    {
        // The using block disposes the WWW as soon as the callback returns, so the callback must
        // take what it needs from it then.
        using (WWW www = new WWW(url))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                ErrorMsg = www.error;
                Debug.Log("WWWLoadTask,url:" + url + " error:" + www.error);
            }
            if (CompleteCallback != null)
            {
                CompleteCallback(www);
            }
        }
    }
}
