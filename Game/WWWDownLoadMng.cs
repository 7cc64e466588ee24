/*
 * Downloads missing extension packages listed in a config table, saves each zip into the extension
 * asset bundle folder, unzips them one by one, then deletes the zips and reports the final status
 * through a static callback. HttpDownLoadCreate stores the target index and callback in static
 * fields, checks for missing files, and builds a fresh GameObject holding this component. Start
 * builds the work list, and each frame Update advances a state machine held in Status. Coroutines
 * move Status back to Ready or UnZipReady after each file, so one file is handled per pass. A
 * single live instance is tracked in SELF.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class WWWDownLoadMng : MonoBehaviour
{
    /// <summary>
    /// Set by CreateWWWDownLoad and cleared when the object destroys itself; IsDownLoading and
    /// GetProgress read it.
    /// </summary>
    public static WWWDownLoadMng SELF;
    public static DownLoadMng.DownLoadType g_eDownLoadType;
    public static DownLoadEvent g_cDownLoadCallback;
    /// <summary>
    /// Highest config entry ID to include; it is read in InitDownLoadData, so it must be set before
    /// the component's Start runs, as HttpDownLoadCreate does.
    /// </summary>
    public static int g_iDownLoadIndex = -1;

    public delegate void DownLoadEvent(DownLoadMng.HttpDownLoadStatus status);

    private List<DownLoadData> downLoadList = new List<DownLoadData>();
    /// <summary>
    /// Read from VersionChecker when the component is created; StartDownLoad falls back to a
    /// per-entry URL only if this is empty.
    /// </summary>
    private string url = VersionChecker.instance.mExpandPackageAddress;
    private string fileName = string.Empty;
    private string filePath = ResourceModuleAux.ExtensionAssetBundleFullPath;

    /// <summary>
    /// Percentage from 0 to 100, shared by the download and unzip phases and read by GetProgress.
    /// </summary>
    private float progress = 0;
    /// <summary>
    /// Index into downLoadList of the file being downloaded; UnZipIndex plays the same role for the
    /// unzip phase.
    /// </summary>
    private int DownLoadIndex = 0;
    private int UnZipIndex = 0;
    /// <summary>
    /// Seconds of real time allowed before a download that has made no progress at all counts as
    /// timed out.
    /// </summary>
    private float MaxTimeOut = 10f;

    public DownLoadMng.HttpDownLoadStatus Status { get; private set; }              // 下载状态
    public DownLoadMng.ExceptionStatus exStatus { get; private set; }               // 异常状态
    public int MaxCount
    {
        get
        {
            return downLoadList.Count;
        }
    }

    void Awake()
    {
        exStatus = DownLoadMng.ExceptionStatus.Unknown;
    }

    void Start()
    {
        InitDownLoadData();
    }

    /// <summary>
    /// Walks config entries in order and stops at the first whose ID exceeds g_iDownLoadIndex. An
    /// entry is queued once if any of its listed files is missing on disk.
    /// </summary>
    void InitDownLoadData()
    {
        int downLoadIndex = g_iDownLoadIndex;
        downLoadList.Clear();
        Status = DownLoadMng.HttpDownLoadStatus.InitDownLoadData;

        List<DownLoadData> downLoadDatas = ViSealedXMLDB<ExtensionPackagesDatas>.GetData((int)0).Datas;    // 配置表
        for (int i = 0; i < downLoadDatas.Count; i++)                                                       // 配置表的下载个数
        {
            if (downLoadDatas[i].ID > downLoadIndex)                                               // 下载app的某个版本
            {
                break;
            }

            List<FileListData> FileListDatas = downLoadDatas[i].Items;
            for (int j = 0; j < FileListDatas.Count; j++)                                               // 该下载里面的FIleList包的数量
            {
                string fileName = FileListDatas[j].FileListName;
                // Inserts the affix between base name and extension, e.g. a.zip becomes a + affix
                // + .zip; the same rule is used wherever a package path is built.
                fileName = Path.GetFileNameWithoutExtension(fileName) + ResourceDefine.ExtensionPackageAffixWord() + Path.GetExtension(fileName);

                string PackageZipFileName = ResourceModuleAux.ExtensionAssetBundleFullPath + fileName;
                if (!File.Exists(PackageZipFileName))                                                                   // 单个ZIP文件
                {
                    if (!downLoadList.Contains(downLoadDatas[i]))                                       // 添加进来
                    {
                        downLoadList.Add(downLoadDatas[i]);
                    }
                    // One missing file is enough to queue the whole entry, so the rest of its
                    // files are not checked.
                    break;
                }
            }
        }

        // With an empty list Status stays InitDownLoadData, which Update has no case for, so the
        // object then sits idle with no callback.
        if (downLoadList.Count > 0)                                                                         // 有分包
        {
            DownLoadIndex = 0;
            Status = DownLoadMng.HttpDownLoadStatus.Ready;
        }
    }

    /// <summary>
    /// Downloads the entry at DownLoadIndex, or switches to the unzip phase once every entry has
    /// been fetched.
    /// </summary>
    void StartDownLoad()                                                                                    // 下载
    {
        if (downLoadList.Count > DownLoadIndex)
        {
            fileName = downLoadList[DownLoadIndex].FileName;
            fileName = Path.GetFileNameWithoutExtension(fileName) + ResourceDefine.ExtensionPackageAffixWord() + Path.GetExtension(fileName);        // 添加文件名FILENAME_assetbundle.zip
            Status = DownLoadMng.HttpDownLoadStatus.DownLoadProgress;

            HayUtil.Debug.LogError("VersionChecker.instance.mExpandPackageAddress = " + url);

            // 有可能PublishList.txt中ExpandPackageAddress没有更新，但是在DownLoadDatas.xml中有更新
            if (string.IsNullOrEmpty(url))
            {
                // Once filled here url is no longer empty, so later entries reuse this first
                // entry's URL.
                url = downLoadList[DownLoadIndex].URL;

                HayUtil.Debug.LogError("VersionChecker.instance.mExpandPackageAddress is null!");
            }

            StartCoroutine(WWWDownLoad(url + fileName));
        }
        else
        {
            Status = DownLoadMng.HttpDownLoadStatus.DownLoadFinishToUnZip;
        }
    }

    /// <summary>
    /// Polls the request each frame so it can give up on a stalled connection. On success it writes
    /// the file and returns Status to Ready, which makes Update start the next file.
    /// </summary>
    IEnumerator WWWDownLoad(string murl)
    {
        // WWW类不支持 加载超时
        // 在超时检测到的时候直接回调给脚本

        float connectTime = Time.realtimeSinceStartup;
        bool isTimeOut = false;

        WWW w = new WWW(murl);

        while (w != null && !w.isDone && string.IsNullOrEmpty(w.error) && !isTimeOut)
        {
            progress = w.progress * 100;
            // Only a request still at zero progress times out; any partial progress keeps the loop
            // waiting until done or error.
            isTimeOut = (Time.realtimeSinceStartup - connectTime > MaxTimeOut) && w.progress == 0;
            yield return 1;
        }
        // Without a timeout, waits for the request to finish before its result is checked.
        if (!isTimeOut)
        {
            yield return w;
        }

        if (w.isDone && string.IsNullOrEmpty(w.error) && !isTimeOut)
        {
            // The payload must be non-empty and at least the Size given in config, e.g. 900 bytes
            // against a Size of 1000 fails as ExceptionStatus.Size.
            if (w.bytes != null && w.bytes.Length > 0 && w.bytes.Length >= downLoadList[DownLoadIndex].Size)
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                File.WriteAllBytes(filePath + "/" + fileName, w.bytes);
                Status = DownLoadMng.HttpDownLoadStatus.Ready;
                // Advancing the index before Update sees Ready makes the next StartDownLoad fetch
                // the following entry or move on to unzipping.
                DownLoadIndex++;
                if (downLoadList.Count > DownLoadIndex)
                {
                    // 有下一个下载
                    progress = 0;
                }
            }
            else
            {
                // 二进制数据为空
                if (w.bytes == null || w.bytes.Length <= 0)
                {
                    HayUtil.Debug.LogError("WWW:下载bytes出错");
                    exStatus = DownLoadMng.ExceptionStatus.Bytes;
                }
                else if (w.bytes.Length < downLoadList[DownLoadIndex].Size)		                                    // 没有下载完整
                {
                    HayUtil.Debug.LogError("WWW:下载bytes的SIZE比源文件小");
                    exStatus = DownLoadMng.ExceptionStatus.Size;
                }
                else if (isTimeOut)                                                                                 // 连接超时
                {
                    HayUtil.Debug.LogError("WWW:连接超时");
                    exStatus = DownLoadMng.ExceptionStatus.TimeOut;
                }

                Status = DownLoadMng.HttpDownLoadStatus.Exception;
            }
        }
        else
        {
            HayUtil.Debug.LogError("WWW: " + w.error + "[" + isTimeOut + "]");
            Status = DownLoadMng.HttpDownLoadStatus.Exception;                                                      // 有报错就设置HttpDownLoadStatus.Exception状态
            exStatus = DownLoadMng.ExceptionStatus.WWW;
        }
    }

    /// <summary>
    /// Starts the unzip coroutine for the entry at UnZipIndex, or marks the whole job Success when
    /// none remain.
    /// </summary>
    void StartUnZip()                                                                                               // 解压
    {
        if (downLoadList.Count > UnZipIndex)
        {
            StartCoroutine(UnZipFile());
        }
        else
        {
            Status = DownLoadMng.HttpDownLoadStatus.Success;
        }
    }

    /// <summary>
    /// Hands one archive to ZipArchiver, then polls isUnZipping each frame to mirror its progress.
    /// </summary>
    IEnumerator UnZipFile()
    {
        Status = DownLoadMng.HttpDownLoadStatus.UnZipProgress;                                                          // 解压状态

        if (downLoadList.Count > UnZipIndex)
        {
            string _PackageZipFileName = downLoadList[UnZipIndex].FileName;
            _PackageZipFileName = Path.GetFileNameWithoutExtension(_PackageZipFileName) + ResourceDefine.ExtensionPackageAffixWord() + Path.GetExtension(_PackageZipFileName);
            string org = filePath + _PackageZipFileName;
            string tar = filePath;
            // Arguments go in this order: target folder first, then the zip path.
            ZipArchiver.instance.UnZipFile(tar, org);
            yield return 1;
        }

        yield return 1;

        while (ZipArchiver.instance.isUnZipping)
        {
            progress = ZipArchiver.instance.upzipProgress * 100;
            yield return 1;
        }

        UnZipIndex++;
        // After the last archive, progress stays at 100, e.g. with 2 entries UnZipIndex reaches 2
        // and MaxCount is 2.
        progress = UnZipIndex >= MaxCount ? 100 : 0;
        // Returning to UnZipReady makes Update start the next archive; an unzip failure is only
        // recorded in exStatus and logged, and it does not stop the loop.
        Status = DownLoadMng.HttpDownLoadStatus.UnZipReady;
        exStatus = ZipArchiver.instance.isSuccess ? DownLoadMng.ExceptionStatus.Unknown : DownLoadMng.ExceptionStatus.UnZip;

        /** 【解压完成状态】 **/
        if (!ZipArchiver.instance.isSuccess)
        {
            HayUtil.Debug.LogError("WWW: 解压不成功！");
        }
    }

    void Update()
    {
        // State machine driven once per frame; the Progress states do nothing while a coroutine
        // owns the work.
        switch (Status)
        {
            case DownLoadMng.HttpDownLoadStatus.Ready:
                {
                    // Leaving Ready before StartDownLoad keeps later frames from starting a second
                    // coroutine.
                    Status = DownLoadMng.HttpDownLoadStatus.DownLoadProgress;                                            // 设置状态
                    StartDownLoad();
                }
                break;
            case DownLoadMng.HttpDownLoadStatus.DownLoadFinishToUnZip:
                {
                    // 下载完成下一步解压
                    Status = DownLoadMng.HttpDownLoadStatus.UnZipReady;
                    // 解压v
                    UnZipIndex = 0;
                }
                break;
            case DownLoadMng.HttpDownLoadStatus.DownLoadProgress:
                {
                }
                break;
            case DownLoadMng.HttpDownLoadStatus.UnZipReady:
                {
                    // Set before StartUnZip so the next frame does not start the same archive
                    // again; StartUnZip may overwrite it with Success.
                    Status = DownLoadMng.HttpDownLoadStatus.UnZipProgress;                                               // 前状态，避免重复解压
                    // 解压进度条
                    progress = 0;
                    StartUnZip();
                }
                break;
            case DownLoadMng.HttpDownLoadStatus.UnZipProgress:
                {
                }
                break;
            // Reports Success to the callback first, then deletes the downloaded zips and destroys
            // this object.
            case DownLoadMng.HttpDownLoadStatus.Success:
                {
                    progress = 100;
                    FinishDownLoad();
                    DestroyMng();

                    HayUtil.Debug.Log("Success, 完成所有过程！");
                }
                break;
            // Destroys the object first, then reports Exception to the callback.
            case DownLoadMng.HttpDownLoadStatus.Exception:
                {
                    ExceptionDestroy();
                    ExceptionDownLoad();
                }
                break;
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Invokes the callback once and clears it so it cannot fire again.
    /// </summary>
    void FinishDownLoad()
    {
        if (g_cDownLoadCallback != null)
        {
            g_cDownLoadCallback(Status);
            g_cDownLoadCallback = null;
        }
    }

    /// <summary>
    /// Deletes each queued package zip, since its contents have been extracted, then destroys this
    /// GameObject.
    /// </summary>
    void DestroyMng()                                                                  // 摧毁
    {
        // 清除所有myPersistentDataPath包体ZIP文件
        for (int i = 0; i < downLoadList.Count; i++)			                            // 得到下载的数量
        {
            string StrFileName = downLoadList[i].FileName;										        // 包名
            StrFileName = Path.GetFileNameWithoutExtension(StrFileName) + ResourceDefine.ExtensionPackageAffixWord() + Path.GetExtension(StrFileName);
            if (File.Exists(filePath + StrFileName))                                        // 有原始数据包文件ZIP
            {
                File.Delete(filePath + StrFileName);			                            // 删除原始ZIP包
            }
        }

        // Skipped when SELF is already null, so the object is only destroyed through this path
        // while it is the registered instance.
        if (SELF != null)
        {
            DestroyImmediate(this.gameObject);
            SELF = null;
        }
    }

    /// <summary>
    /// Logs the failing status and paths, then destroys the object the same way DestroyMng does,
    /// without deleting any zips.
    /// </summary>
    void ExceptionDestroy()
    {
        HayUtil.Debug.LogError("增量包下载异常，状态: " + Status);
        HayUtil.Debug.LogError("url: " + url);
        HayUtil.Debug.LogError("fileName: " + fileName);
        HayUtil.Debug.LogError("filePath: " + filePath);

        if (SELF != null)
        {
            DestroyImmediate(this.gameObject);
            SELF = null;
        }
    }

    void ExceptionDownLoad()
    {
        if (g_cDownLoadCallback != null)
        {
            g_cDownLoadCallback(Status);
            g_cDownLoadCallback = null;
        }
    }

    // -------------------------------------  HttpDownLoadStatic  --------------------------------------
    public static bool IsDownLoading()
    {
        return SELF != null;
    }

    /**
        * 检查下载状态
        */
    public static bool CheckHttpDownLoad(int downLoadIndex)
    {
        // Repeats the scan in InitDownLoadData but only collects the missing file names; true
        // means at least one entry still has a missing file.
        int downLoadIndex_ = downLoadIndex;

        List<string> downLoadList_ = new List<string>();
        List<DownLoadData> downLoadDatas = ViSealedXMLDB<ExtensionPackagesDatas>.GetData((int)0).Datas;	// 配置表ID=0
        for (int i = 0; i < downLoadDatas.Count; i++)						                                // 配置表的下载个数
        {
            if (downLoadDatas[i].ID > downLoadIndex_)							                            // 下载app的某个版本
            {
                break;
            }
            List<FileListData> FileListDatas = downLoadDatas[i].Items;
            for (int j = 0; j < FileListDatas.Count; j++)						                            // 该下载里面的FIleList包的数量
            {
                string fileName = FileListDatas[j].FileListName;
                fileName = Path.GetFileNameWithoutExtension(fileName) + ResourceDefine.ExtensionPackageAffixWord() + Path.GetExtension(fileName);		// 添加文件名FILENAME_assetbundle.zip

                string PackageZipFileName = ResourceModuleAux.ExtensionAssetBundleFullPath + fileName;
                if (!File.Exists(PackageZipFileName))               // 分包检测，这样检测肯定最耗
                {
                    if (!downLoadList_.Contains(fileName))
                    {
                        downLoadList_.Add(fileName);
                    }
                    break;
                }
            }
        }

        return downLoadList_.Count > 0;
    }

    /// <summary>
    /// Stores index, type and callback in static fields. A new instance is built only when
    /// something is missing; otherwise the callback is stored but never called.
    /// </summary>
    public static void HttpDownLoadCreate(DownLoadMng.DownLoadType downLoadType, int downLoadIndex, DownLoadEvent callback = null)
    {
        g_iDownLoadIndex = downLoadIndex;
        g_eDownLoadType = downLoadType;
        g_cDownLoadCallback = callback;

        if (CheckHttpDownLoad(downLoadIndex))
        {
            // 摧毁实例化对象
            if (SELF != null)
            {
                // Replaces any running instance, whose coroutines end when its GameObject is
                // destroyed.
                UnityEngine.Object.Destroy(SELF.gameObject);
                SELF = null;
            }

            // 重新生成分包类
            CreateWWWDownLoad();
        }
    }

    static void CreateWWWDownLoad()
    {
        // Places the object under the main root, and AddComponent runs Awake while Start runs
        // later with the statics already set.
        GameObject go = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(go, "HttpDownLoadMng");
        go.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        SELF = go.AddComponent<WWWDownLoadMng>();
        SELF.enabled = true;
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
    }
    // ------------------------------------------------------------------------------------------------

    public static NetworkType GetNetworkType()
    {
        // Returns whatever the SDK reports, with Unknown only as the starting value.
        NetworkType networkType = NetworkType.Unknown;

        networkType = SdkManagerNew.Instance.GetNetworkTypeFromCellPhone();
        return networkType;
    }

    /// <summary>
    /// With no instance, returns Unknown with curCount -1, maxCount 0 and progress 0. Otherwise the
    /// integer value of Status is checked against two ranges to choose between the download and
    /// unzip phases, and curCount is the 1-based index within that phase.
    /// </summary>
    public static DownLoadMng.ProgressStatus GetProgress(out int curCount, out int maxCount, out float progress)
    {
        curCount = -1;
        progress = 0;
        maxCount = 0;
        if (SELF != null)
        {
            maxCount = SELF.MaxCount;
            progress = SELF.progress;

            // The bounds are exclusive below and inclusive above; the download range is checked
            // first, so a value equal to 11 counts as download.
            int HTTP_DOWNLOAD_READY = 1;
            int HTTP_DOWNLOAD_LAST = 11;

            int DownLoadedStatus = (int)SELF.Status;
            if (DownLoadedStatus > HTTP_DOWNLOAD_READY && DownLoadedStatus <= HTTP_DOWNLOAD_LAST)
            {
                curCount = SELF.DownLoadIndex + 1;
                return DownLoadMng.ProgressStatus.DownLoad;
            }

            int HTTP_UNZIP_READY_INDEX = 11;
            int HTTP_UNZIP_LAST_INDEX = 18;

            int UnZipStatus = (int)SELF.Status;
            if (UnZipStatus > HTTP_UNZIP_READY_INDEX && UnZipStatus <= HTTP_UNZIP_LAST_INDEX)
            {
                curCount = SELF.UnZipIndex + 1;
                return DownLoadMng.ProgressStatus.UnZip;
            }
        }

        return DownLoadMng.ProgressStatus.Unknown;
    }
}
