/*
 * Fetches the server list and then the notice text, one after the other, from addresses held by
 * VersionChecker.instance, and keeps the raw response text in public properties. HandleMiscProcess
 * resets isDone and the progress, then starts the coroutine; callers poll isDone, updateProgress
 * and updateDescription to follow it. Each fetch retries every two seconds with no attempt limit,
 * so isDone stays false for as long as one address keeps failing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 资源更新后的杂项：取服务器列表(JSON)和公告(JSON)，地址来自版本文件。
/// 取失败时2秒后重试
/// </summary>
public class MiscUpdater : MonoBehaviour
{
    static MiscUpdater mMiscUpdater = null;

    /// <summary>
    /// Creates a carrier GameObject on first access and marks it DontDestroyOnLoad, so the running
    /// coroutines are not stopped by a scene change.
    /// </summary>
    public static MiscUpdater instance
    {
        get
        {
            if (mMiscUpdater == null)
            {
                GameObject goTemp = new GameObject("MiscUpdater");
                DontDestroyOnLoad(goTemp);
                mMiscUpdater = goTemp.AddComponent<MiscUpdater>();
            }
            return mMiscUpdater;
        }
    }

    public string serverListInfo { get; private set; }
    public string noticeInfo { get; private set; }
    public bool isDone { get; private set; }
    public float updateProgress { get; private set; }
    public string updateDescription { get; private set; }

    public void HandleMiscProcess()
    {
        isDone = false;
        updateProgress = 0.0f;
        StartCoroutine(AsynProcess());
    }

    IEnumerator AsynProcess()
    {
        updateDescription = "获取服务器列表...";
        yield return StartCoroutine(Fetch(VersionChecker.instance.mServerListAddress, text => serverListInfo = text));
        updateProgress = 0.5f;
        updateDescription = "获取公告...";
        yield return StartCoroutine(Fetch(VersionChecker.instance.mNotificationAddress, text => noticeInfo = text));
        updateProgress = 1.0f;
        isDone = true;
    }

    /// <summary>
    /// Disposes each WWW before the two-second wait and builds a fresh request on the next pass, so
    /// the store callback runs at most once, only on a response with no error.
    /// </summary>
    IEnumerator Fetch(string address, System.Action<string> store)
    {
        while (true)
        {
            using (WWW www = new WWW(DynUrlParser.AlterURL(address)))
            {
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    store(www.text);
                    yield break;
                }
                Debug.Log("MiscUpdater,address:" + address + " error:" + www.error);
            }
            yield return new WaitForSeconds(2.0f);
        }
    }
}
