/*
 * A persistent singleton component fetches the group file through its WWWLoadTask and keeps the
 * version-check address and MD5. It then always invokes the finish callback, and callers test
 * ErrorMsg for the outcome. After a fetch, IsVersionFileOutdated compares the remembered MD5 with
 * the new one. HandleVersionFileUpdated should be called once the new version file is stored, so
 * that later checks pass.
 */
using System;
using System.Xml;
using UnityEngine;

/// <summary>
/// 分组文件(group.xml)：启动时从httpGroupIniAddress取得，给出版本检查文件的地址与MD5。
///   &lt;group&gt;&lt;versionCheck address="http://.../version.xml" MD5="..."/&gt;&lt;/group&gt;
/// 本地缓存的版本文件的MD5记在PlayerPrefs里，与分组文件给的不同时版本文件过期
/// </summary>
public class DynUrlParser : MonoBehaviour
{
    static DynUrlParser mDynUrlParser = null;
    /// <summary>
    /// This is the PlayerPrefs key holding the MD5 of the cached version file.
    /// </summary>
    const string mVersionFilePersistentMD5Name = "v8d3kq0zj2mxw5t1ncy7hfb4";

    public string httpGroupIniAddress = string.Empty;
    public string httpVersionCheckAddress { get; private set; }
    string mVersionFileMD5 = string.Empty;

    WWWLoadTask mAsyncLoadProxyComp = null;
    UIEventListener.VoidDelegate mFinishCallback;

    public static DynUrlParser instance
    {
        get
        {
            if (mDynUrlParser == null)
            {
                // DontDestroyOnLoad keeps the parser and its load task alive across scene loads.
                GameObject goTemp = new GameObject("DynUrlParser");
                DontDestroyOnLoad(goTemp);
                // AddComponent runs Awake at once, so the load task exists before the instance is
                // returned.
                mDynUrlParser = goTemp.AddComponent<DynUrlParser>();
            }
            return mDynUrlParser;
        }
    }

    private void Awake()
    {
        httpVersionCheckAddress = string.Empty;
        mAsyncLoadProxyComp = this.gameObject.AddComponent<WWWLoadTask>();
    }

    /// <summary>
    /// 取分组文件失败或文件无效时不为null
    /// </summary>
    public string ErrorMsg { get; private set; }

    public void FetchGroup(UIEventListener.VoidDelegate finishCallback)
    {
        mFinishCallback = finishCallback;
        // Clearing the error first keeps a previous failure from leaking into this fetch.
        ErrorMsg = null;
        // The callback is set before loading starts, so a completion is never missed.
        mAsyncLoadProxyComp.CompleteCallback = OnGroupLoaded;
        mAsyncLoadProxyComp.StartLoad(AlterURL(httpGroupIniAddress));
    }

    void OnGroupLoaded(object resRawObj)
    {
        // The loader's error wins, and the XML is only parsed when the download succeeded.
        ErrorMsg = mAsyncLoadProxyComp.ErrorMsg;
        if (ErrorMsg == null)
        {
            XmlDocument doc = AsyncLoadBase.OpenXmlDoc(AsyncLoadBase.StringFromWwwOrHttp(resRawObj), true);
            // A document that fails to open, or one without a versionCheck element, counts as
            // invalid.
            XmlElement versionCheck = doc != null ? doc.DocumentElement["versionCheck"] : null;
            if (versionCheck == null)
            {
                ErrorMsg = "invalid group file:" + httpGroupIniAddress;
            }
            else
            {
                httpVersionCheckAddress = versionCheck.GetAttribute("address");
                mVersionFileMD5 = versionCheck.GetAttribute("MD5");
                Debug.Log("DynUrlParser,httpVersionCheckAddress:" + httpVersionCheckAddress + " MD5:" + mVersionFileMD5);
            }
        }
        if (mFinishCallback != null)
        {
            // The callback runs on success and on failure alike, always with a null argument.
            mFinishCallback(null);
        }
    }

    public bool IsVersionFileOutdated()
    {
        if (PlayerPrefs.HasKey(mVersionFilePersistentMD5Name))
        {
            // A stored MD5 that differs from the fetched one, or no stored key at all, means
            // outdated.
            return PlayerPrefs.GetString(mVersionFilePersistentMD5Name) != mVersionFileMD5;
        }
        return true;
    }

    public void HandleVersionFileUpdated()
    {
        PlayerPrefs.SetString(mVersionFilePersistentMD5Name, mVersionFileMD5);
    }

    /// <summary>
    /// 给地址加上时间戳参数，绕过中间缓存取到最新的文件；空地址原样返回
    /// </summary>
    public static string AlterURL(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return url;
        }
        return url + (url.Contains("?") ? "&" : "?") + "t=" + DateTime.Now.Ticks;
    }
}
