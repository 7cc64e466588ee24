/*
 * Checks a remote resource index for an update. StartChecking runs AsynCheck, which downloads the
 * index with WWW, reports progress, and gives up after five seconds if nothing has arrived. On
 * success, ExeCallbackWWW keeps the address, version and MD5 of the entry whose target is
 * "android". Callers poll isDone, isSuccess and progress. HasNewResource compares that MD5 with
 * the one Awake loaded from PlayerPrefs, and PersistentVersionInfo stores the MD5 and the running
 * bundle version. isCachedResourceOutOfDate then compares the stored version with the running one.
 */
using UnityEngine;
using System.Collections;
using HayUtil;
using System;
using Debug = HayUtil.Debug;

using System.Xml;
using System.Xml.Serialization;
using System.IO;


/// <summary>
/// Serialized as an element carrying AssetBundle and CRC attributes, and used as the AssetBundle
/// items of PackageInfo.BundleInfo.
/// </summary>
[XmlType("AssetBundleInfo")]
public class AssetBundleInfo
{
    [XmlAttribute("AssetBundle")]
    public string AssetBundle;
    [XmlAttribute("CRC")]
    public UInt32 CRC;
}

/// <summary>
/// Each field maps to the child element named in its attribute; for example, PackageVersion is
/// written as Version, and BundleInfo becomes a BundleInfo element holding AssetBundle items.
/// </summary>
[XmlInclude(typeof(AssetBundleInfo))]
[XmlType("PackageInfo")]
public class PackageInfo
{
    [XmlElement("Version")]
    public string       PackageVersion;
    [XmlElement("Channel")]
    public string       PackageChannel;
    [XmlElement("Publisher")]
    public string       Publisher;
    [XmlElement("Note")]
    public string       Note;
    [XmlElement("PublishTime")]
    public string       PublishTime;
    [XmlElement("PackageTime")]
    public string       PackageTime;
    [XmlArray("BundleInfo")]
    [XmlArrayItem("AssetBundle")]
    public AssetBundleInfo[]    BundleInfo;
};

//从远程服务器检查资源更新
public class VerChecker : MonoBehaviour
{

    public static readonly string PackageInfoFileName = "PackageInfo.XML";
    /// <summary>
    /// PlayerPrefs key that holds the MD5 of the last accepted index entry.
    /// </summary>
    const string ResCheckKey = "#$P(02jfslkjrr3209r5832";
    /// <summary>
    /// PlayerPrefs key that holds the bundle version stored with that MD5.
    /// </summary>
    const string ResVersionFlag = "dsalfjasnewriafndsaeriwronfsdf";

    public static VerChecker instance
    {
        get
        {
            // Creates a GameObject carrying the checker on first access; later calls return the
            // same component.
            if (mVerChecker == null)
            {
                GameObject go = new GameObject("VerChecker");
                mVerChecker = go.AddComponent<VerChecker>();
            }
            return mVerChecker;
        }
    }

    /// <summary>
    /// Seconds before a timeout, counted only while the download shows no progress at all.
    /// </summary>
    const float MaxConnectionTimeOut = 5.0f;

    private static VerChecker mVerChecker;

    private float mLoadingProgress;
    private bool mbIsDone;
    private bool mbSuccess;



    private string mStrResCheckAddress = "http://203.0.113.10/upload/diff9/resindex.xml";
    
    //缓存
    private string mVerMD5 = string.Empty;
    //服务器返回的消息
    private string mResUpdateAddress = string.Empty;
    private string mResUpdateVersion = string.Empty;
    private string mResUpdateMD5 = string.Empty;

    public string resUpdateAddress { get { return mResUpdateAddress; } }
    public string resVersion { get { return mResUpdateVersion; } }
    public string resMD5 { get { return mResUpdateMD5; } }

    /// <summary>
    /// With a cached MD5 this is true even before any check, because mResUpdateMD5 starts empty;
    /// with no cache and no check, both are empty and it is false.
    /// </summary>
    public bool HasNewResource { get { return mVerMD5 != mResUpdateMD5; } }

    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.HasKey(ResCheckKey))
        {
            mVerMD5 = PlayerPrefs.GetString(ResCheckKey);
        }
    }

    /// <summary>
    /// Holds two integers, the first two version parts. The == and != operators compare both parts,
    /// but Equals and GetHashCode keep reference identity, so two pairs with equal values are ==
    /// yet not Equals.
    /// </summary>
    public class int2
    {
        private int mX;
        private int mY;

        public int2(int x, int y)
        {
            mX = x;
            mY = y;
        }

        public int2()
        {
            mX = 0;
            mY = 0;
        }

        public int x { get { return mX; } set { mX = value; } }
        public int y { get { return mY; } set { mY = value; } }

        public override bool Equals(System.Object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(int2 a, int2 b)
        {
            return (a.mX == b.mX) && (a.mY == b.mY);
        }

        public static bool operator !=(int2 a, int2 b)
        {
            return (a.mX != b.mX) || (a.mY != b.mY);
        }
    }






    //获取远端资源版本
    public static int2 GetBundleVersion(string strBundleVersion)
    {
        // Parses the first two dot-separated parts and ignores the rest: "3.12.7" gives x 3 and y
        // 12, and "5" gives x 5 and y 0. int.Parse throws on a part that is not a number.
        string[] strVersion = strBundleVersion.Split('.');

        return new int2 
        {
            x = (strVersion.Length > 0)?int.Parse(strVersion[0]):0,
            y = (strVersion.Length > 1)?int.Parse(strVersion[1]):0
        };
    }

    private string curBundleVersion
    {
        get { return PublishVersion.VersionMessage; }
    }

    /// <summary>
    /// Compares curBundleVersion with lastVersion, first by x and then by y. Against "2.0", "2.1"
    /// is newer and "1.9" is not; equal versions are not newer.
    /// </summary>
    private bool isNewerVersion(string curVersion, string lastVersion)
    {
        int2 newVersion = GetBundleVersion(curBundleVersion);
        int2 oldVersion = GetBundleVersion(lastVersion);

        return (newVersion.x > oldVersion.x) ||
            ((newVersion.x == oldVersion.x) && (newVersion.y > oldVersion.y));
    }

    //判断本地资源是否过时
    public bool isCachedResourceOutOfDate
    {
        // True only when a non-empty MD5 and a version flag are both stored and the running
        // version is newer than the stored one; a device that never stored anything reports false.
        get
        {
            if (PlayerPrefs.HasKey(ResCheckKey) && !string.IsNullOrEmpty(PlayerPrefs.GetString(ResCheckKey)))
            {
                if (PlayerPrefs.HasKey(ResVersionFlag))
                {
                    string strLastVersionFlag = PlayerPrefs.GetString(ResVersionFlag);
                    if (isNewerVersion(curBundleVersion, strLastVersionFlag))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }

    public void PersistentVersionInfo()
    {
        // After a failed check this stores an empty MD5, which isCachedResourceOutOfDate treats as
        // having no cache.
        PlayerPrefs.SetString(ResCheckKey, mResUpdateMD5);
        PlayerPrefs.SetString(ResVersionFlag, curBundleVersion);
    }



    //发起检測网络请求
    public void StartChecking()
    {
        // Each call starts a new coroutine without resetting any state, so a second check begins
        // with isDone still true from the first one.
        StartCoroutine(AsynCheck());
    }

    //停止检查
    public void StopChecking()
    {
    }

    public float progress
    {
        get { return mLoadingProgress; }
    }
    public string description
    {
        // Shows one decimal place; for example, progress 0.456 reads as 45.6%.
        get { return "检查更新中..." + (mLoadingProgress * 100.0f).ToString("0.0") + "%"; }
    }
    public bool isDone
    {
        get { return mbIsDone; }
    }

    public bool isSuccess
    {
        get
        {
            return mbSuccess;
        }
    }


    IEnumerator AsynCheck()
    {
        var connectionStartTime = Time.realtimeSinceStartup;

        // Uses a local-network index instead of the default address unless
        // PublishVersion.OnlyDisplayOutNetServer is set.
        if(!PublishVersion.OnlyDisplayOutNetServer)
            mStrResCheckAddress = "http://192.168.3.3:8090/upload/diff1/resindex.xml";
        Debug.Log("mStrResCheckAddress:" + mStrResCheckAddress);
        WWW www = new WWW(mStrResCheckAddress);
        if (!string.IsNullOrEmpty(www.error))
        {
            OnWwwError(www.error);
            yield break;
        }


        bool bIsTimeOut = false;
        while (!www.isDone && !bIsTimeOut)
        {
            mLoadingProgress = www.progress;
            // The check times out only when more than five seconds have passed and progress is
            // still exactly 0, so a download that has started is waited for however slowly it
            // runs.
            bIsTimeOut = (Time.realtimeSinceStartup - connectionStartTime > MaxConnectionTimeOut) && (www.progress == .0f);

            yield return null;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            OnWwwError(www.error);
            yield break;
        }

        if (!bIsTimeOut)
        {
            ExeCallbackWWW(www);
        }
        else
        {
            OnWwwTimeOut();
            yield break;
        }

        // Reached only after ExeCallbackWWW; the error and timeout paths end earlier and set
        // isDone in their handlers.
        this.mLoadingProgress = 1.0f;
        this.mbIsDone = true;
        www.Dispose();
        yield return new AsyncOperation();
    }

#region 相应的回调函数
    
    #region WWW回调函数
    /// <summary>
    /// Expects a document element containing a resupdate element, whose children carry target,
    /// address, version and md5 attributes. Every child is cast to XmlElement. isSuccess becomes
    /// true only when some child's target is "android", and a later match overwrites an earlier
    /// one.
    /// </summary>
    void ExeCallbackWWW(WWW www)
    {
        Debug.Log("VerChecker ExeCallbackWWW");
        this.mLoadingProgress = 1.0f;
        this.mbIsDone = true;

        string crtTargetPlatform = string.Empty;
        crtTargetPlatform = "android";
        if (www != null && !string.IsNullOrEmpty(www.text))
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;//忽略文档里面的注释  
            XmlReader reader = XmlReader.Create(new StringReader(www.text), settings); 
            XmlDocument xmlFromServerRes = new XmlDocument();  
            xmlFromServerRes.Load(reader);  

            XmlElement xmlRootNode = (XmlElement)(xmlFromServerRes.DocumentElement.SelectSingleNode(("resupdate")));
            XmlNodeList nodeList = xmlRootNode.ChildNodes;
            foreach (XmlNode node in nodeList)
            {
                XmlElement xmlElementTarget = (XmlElement)node;

                string targetPlatform = xmlElementTarget.GetAttribute("target");
                if (targetPlatform == crtTargetPlatform)
                {
                    mResUpdateAddress = xmlElementTarget.GetAttribute("address");
                    mResUpdateVersion = xmlElementTarget.GetAttribute("version");
                    mResUpdateMD5 = xmlElementTarget.GetAttribute("md5");
                    mbSuccess = true;
                }
            }				
        }
    }
    #endregion

    #region WWW出错的委托回调函数
    /// <summary>
    /// Marks the check done while isSuccess stays false, so callers can tell failure apart only
    /// through isSuccess.
    /// </summary>
    void OnWwwError(string wwwError)
    {
        bool bIsPageNotFound = wwwError.ToLower().Contains("404 not found");

        Debug.Log("VerChecker OnwwwError");
        this.mLoadingProgress = 1.0f;
        this.mbIsDone = true;
    }

    /// <summary>
    /// Like an error, a timeout ends the check as done without success.
    /// </summary>
    void OnWwwTimeOut()
    {
        Debug.Log("VerChecker OnWwwTimeOut");
        this.mLoadingProgress = 1.0f;
        this.mbIsDone = true;
    }
    #endregion  
#endregion

}
