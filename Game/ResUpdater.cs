/*
 * Keeps the local asset bundle folder in step with the latest file list and downloads what is
 * missing or changed, as a singleton component that survives scene loads. AsynUpdate first deletes
 * top-level bundle files absent from the list. It then queues each listed file whose computed MD5
 * differs, and may ask the user to confirm a large update. It then drives AsynDownloadFile until
 * the queue is drained. A failed file leaves mAsynDownloadFileIndex on it and
 * mIsDownloadFileWaiting set, so the outer loop idles until the retry prompt's OK callback and
 * then resumes at that file. Start with StartUpdating and poll IsDone; progress fields feed
 * TotalDownloadProgress and updateDescription.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ResUpdater : MonoBehaviour
{
    /// <summary>
    /// Seconds a transfer may go without progress before it counts as failed.
    /// </summary>
    private const float MaxConnectionTimeOut = 8.0f;
    int mVersion = 0;
    bool mbIsNewerVersion = false;
    /// <summary>
    /// Sum of filesize over the queued files, treated as bytes by ConvertSizeString.
    /// </summary>
    int TotalDownloadSize = 0;
    int AlreadyDownloadSize = 0;

    /// <summary>
    /// Reports 1 when nothing is queued, so an empty update reads as complete rather than dividing
    /// by zero.
    /// </summary>
    public float TotalDownloadProgress {
        get
        {
            if (TotalDownloadSize <= 0)
            {
                return 1.0f;
            }
            return Mathf.Clamp01((float)AlreadyDownloadSize / (float)TotalDownloadSize);
        }
    }
    int TotalFileCount = 0;
    /// <summary>
    /// One-based index of the file being fetched, shown in updateDescription.
    /// </summary>
    int DownloadingFileIdx = 0;
    static ResUpdater mResUpdater = null;
    public bool IsDone { get; private set; }

    bool mIsNeedAsk = false;
    /// <summary>
    /// Lazily creates a hidden host GameObject on first access and marks it to outlive scene loads,
    /// so the running coroutines are not destroyed mid-update.
    /// </summary>
    public static ResUpdater instance
    {
        get {
            if (ResUpdater.mResUpdater == null)
            {
                GameObject tempgo = new GameObject("ResUpdater");
                DontDestroyOnLoad(tempgo);
                mResUpdater = tempgo.AddComponent<ResUpdater>();
            }
            return mResUpdater;
        }
    }

    public void StartUpdating()
    {
        this.IsDone = false;
        StartCoroutine(AsynUpdate());
    }

    /// <summary>
    /// Chooses the largest unit that keeps the value at least 1: 1572864 gives "1.50MB", 2048 gives
    /// "2.00KB", 500 gives "500B".
    /// </summary>
    private string ConvertSizeString(float size)
    {
        if (size >= 1024.0f * 1024.0f)
        {
            return string.Format("{0:F2}MB", size / 1024.0f / 1024.0f);
        }
        else if (size >= 1024.0f)
        {
            return string.Format("{0:F2}KB", size / 1024.0f);
        }
        return string.Format("{0}B", (int)size);
    }

    public string updateDescription
    {
        get
        {
            return string.Format("正在下载：{0}/{1}文件，总大小{2}", this.DownloadingFileIdx,this.TotalFileCount,ConvertSizeString(TotalDownloadSize));
        }
    }

    /// <summary>
    /// Clearing mIsNeedAsk lets the confirmation loop in AsynUpdate exit and downloading begin.
    /// </summary>
    private void OnShowBoxOkCallback()
    {
        mIsNeedAsk = false;
        Debug.Log("OnShowBoxOkCallback");
    }

    /// <summary>
    /// Also passed as the close callback of both prompts, so dismissing either one quits the
    /// application.
    /// </summary>
    private void OnShowBoxCancelCallback()
    {
        GameApplication.Instance.Quit();
        Debug.Log("OnShowBoxCancelCallback");
    }

    IEnumerator AsynUpdate()
    {
        List<string> bundleNameList = GetBundleNamesUnderPath(ResourceModuleAux.OutsideAssetBundleFullPath);
        HashSet<string> fileHashSet = new HashSet<string>();
        foreach (ResListChecker.fileInfoItem item in ResListChecker.instance.LatestFileList)
        {
            fileHashSet.Add(item.filename);
        }
        // The try wraps the whole loop, so the first failed deletion is logged and the remaining
        // stale files are left in place.
        try
        {
            //先删除目录中最新列表已经不存在的文件
            foreach (string bundleName in bundleNameList)
            {
                if (!fileHashSet.Contains(bundleName))
                {
                    string deleteFullPath = ResourceModuleAux.OutsideAssetBundleFullPath + bundleName;
                    if (File.Exists(deleteFullPath))
                    {
                        Debug.Log("<DELETE> " + deleteFullPath);
                        File.Delete(deleteFullPath);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
        //校验工作
        if (mAsynDownloadFileList != null)
            mAsynDownloadFileList.Clear();
        // Rebuilt on every run, together with the size total, so a repeated update starts from a
        // fresh comparison.
        mAsynDownloadFileList = new List<ResListChecker.fileInfoItem>();
        TotalDownloadSize = 0;
        //计算需要被下载的文件列表
        foreach (ResListChecker.fileInfoItem item in ResListChecker.instance.LatestFileList)
        {     
            string outsideFullPath = ResourceModuleAux.OutsideAssetBundleFullPath + item.filename;
            string newFileMD5 = HayUtils.CalculateFileMd5(outsideFullPath);
            if (newFileMD5 != item.MD5)
            {
                mAsynDownloadFileList.Add(item);
                TotalDownloadSize += item.filesize;
            }
        }
        TotalFileCount = mAsynDownloadFileList.Count;
        DownloadingFileIdx = 0;
        //确认文件
        AlreadyDownloadSize = 0;
        string fileSize = ConvertSizeString(TotalDownloadSize);
        // The threshold is checked by parsing the formatted string back, so only totals of at
        // least one MB can trigger the prompt; 5242880 bytes becomes "5.00", read as 5.0, then
        // compared with the configured value.
        if (TotalFileCount > 0 && fileSize.Contains("MB"))
        {
            fileSize = fileSize.Replace("MB", string.Empty);
            float fileMBSize = Convert.ToSingle(fileSize);
            if (fileMBSize >= ConstValue.ResUpdaterValue.Value)
            {
                mIsNeedAsk = true;
            }           
        }
        // While confirmation is pending, the box is shown again on any frame the tip window is
        // closed, and a statistic is sent each time it is shown.
        while (mIsNeedAsk)
        {
            if (!AllWndInstance.Instance.ComTipIns.IsOpen())
            {
                string message = string.Format("[ffe8ca]发现新版本，立即更新\n资源大小：{0}[-]\n[ff4040]建议在WIFI环境下下载[-]", fileSize);
                UICommon.ShowMessageBox(message, new UIDelegate.Dele(OnShowBoxOkCallback), new UIDelegate.Dele(OnShowBoxCancelCallback), false, 2, false, null, new UIDelegate.Dele(OnShowBoxCancelCallback), null, true, CloseWndType.None, null);
                AllWndInstance.Instance.ComTipIns.Comp.SetContentLabelStyle(UIWidget.Pivot.Center, 17);
                cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.ConfirmHotUpdate);
            }
            yield return null;
        }
        if(this.TotalFileCount>0)
        {
            cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.StartHotUpdate);
        }
        //文件下载
        mAsynDownloadFileIndex = 0;
        mIsDownloadFile = true;
        mIsUseBackup = false;
        // With nothing queued the download loop is skipped and IsDone is set at once.
        if(TotalFileCount == 0)
        {
            mIsDownloadFile = false;
        }
        // After a failure AsynDownloadFile exits with the waiting flag still set; this loop idles
        // one frame at a time until the retry OK callback clears it, then calls again.
        while(mIsDownloadFile)
        {
            if(mIsDownloadFileWaiting)
            {
                yield return null;
                continue;
            }     
            yield return StartCoroutine(AsynDownloadFile());
        }
        IsDone = true;
        Debug.Log("ResUpdater,AsynUpdate,End");
    }
    #region 异步下载相关代码
    bool mIsDownloadFileWaiting = false;
    bool mIsDownloadFile = false;
    bool mIsUseBackup = false;
    List<ResListChecker.fileInfoItem> mAsynDownloadFileList;
    int mAsynDownloadFileIndex;
    /// <summary>
    /// Retry confirmation: clearing the flag lets AsynUpdate start AsynDownloadFile again at the
    /// failed file.
    /// </summary>
    void OnAsynDownloadFileOkCallback()
    {
        mIsDownloadFileWaiting = false;
        Debug.Log("OnShowBoxOkCallback");
    }
    IEnumerator AsynDownloadFile()
    {
        Debug.Log("AsynDownloadFile,mAsynDownloadFileIndex:" + mAsynDownloadFileIndex);
        if (mAsynDownloadFileList != null)
        {
            // Counts bytes of files completed within this call only, starting from the resume
            // index.
            int bytesFinished = 0;
            int idx = mAsynDownloadFileIndex;
            while (idx < mAsynDownloadFileList.Count)
            {
                ResListChecker.fileInfoItem fileinfo = mAsynDownloadFileList[idx];
                this.DownloadingFileIdx = idx + 1;
                // Set for every file but only matters after a failure, since a successful pass
                // ends the outer loop through mIsDownloadFile.
                mIsDownloadFileWaiting = true;
                float connectionStartTime = Time.realtimeSinceStartup;
                string www_url = "";
                // Falls back to the primary address when the backup is empty, so a toggled flag
                // without a backup retries the same address.
                if (mIsUseBackup && !string.IsNullOrEmpty(fileinfo.address_backup))
                {
                    www_url = fileinfo.address_backup;
                }
                else 
                {
                    www_url = fileinfo.address;
                }
                Debug.Log("www_url:" + www_url + " mIsUseBackup:" + mIsUseBackup);
                using (WWW www = new WWW(DynUrlParser.AlterURL(www_url)))
                {
                    bool bIsTimeOut = false;
                    float lastProgress = 0f;
                    while (!www.isDone)
                    {
                        // Estimates bytes so far from completed files plus this file's fraction:
                        // files of 1000 and 3000 bytes with the second at 0.5 give 1000 + 1500 =
                        // 2500, or 0.625 of 4000.
                        this.AlreadyDownloadSize = bytesFinished + (int)(www.progress * fileinfo.filesize);
                        // The timeout runs from the last time progress advanced, so only a
                        // transfer that stalls is abandoned after 8 seconds.
                        if (www.progress > lastProgress)
                        {
                            lastProgress = www.progress;
                            connectionStartTime = Time.realtimeSinceStartup;
                        }
                        bIsTimeOut = Time.realtimeSinceStartup - connectionStartTime > ResUpdater.MaxConnectionTimeOut;
                        if (bIsTimeOut || !string.IsNullOrEmpty(www.error))
                        {
                            break;
                        }
                        yield return null;
                    }
                    //如果下载没有出错的话
                    if (!bIsTimeOut && string.IsNullOrEmpty(www.error))
                    {
                        ExeCallbackWWW(www, fileinfo.filename);
                    }
                    else
                    {
                        // Flipping the flag makes the next attempt alternate between primary and
                        // backup addresses.
                        mIsUseBackup = !mIsUseBackup;
                        string str_msg = "[ffe8ca]当前网络不佳，连接中断。是否再次尝试连接？[-]";
                        UICommon.ShowMessageBox(str_msg, new UIDelegate.Dele(OnAsynDownloadFileOkCallback), new UIDelegate.Dele(OnShowBoxCancelCallback), false, 2, false, null, new UIDelegate.Dele(OnShowBoxCancelCallback), null, true, CloseWndType.None, null);
                        AllWndInstance.Instance.ComTipIns.Comp.SetContentLabelStyle(UIWidget.Pivot.Center, 17);
                        // Leaves mAsynDownloadFileIndex on the failed file so the retry resumes
                        // there instead of refetching finished files.
                        yield break;
                    }
                }
                // Runs even when ExeCallbackWWW skipped the write, so a rejected filename still
                // counts as done.
                bytesFinished += fileinfo.filesize;
                idx++;
                mAsynDownloadFileIndex = idx;
            }
            Debug.Log("AsynDownloadFile,end");
            // Every queued file finished; clearing this ends the outer loop in AsynUpdate.
            mIsDownloadFile = false;
        }
        else
        {
            mIsDownloadFile = false;
        }
        yield return null;
    }
    /// <summary>
    /// Writes the downloaded bytes under the outside bundle folder, creating any subfolders named
    /// in the filename and overwriting an existing file.
    /// </summary>
    void ExeCallbackWWW(WWW www, string filename)
    {
        if (www != null && www.bytes != null)
        {
            if (!IsRelativeBundleName(filename))
            {
                Debug.LogError("ExeCallbackWWW,invalid filename:" + filename);
                return;
            }
            string path = ResourceModuleAux.OutsideAssetBundleFullPath + filename;
            Debug.Log("ExeCallbackWWW,filepath:" + path);
            //创建完整的文件目录
            Directory.CreateDirectory(new FileInfo(path).Directory.FullName);
            //写入文件
            File.WriteAllBytes(path, www.bytes);
        }
    }

    /// <summary>
    /// Accepts only non-empty names that are not rooted, contain no colon and have no ".." segment
    /// on either slash: "ui/a" passes, "../a", "C:a" and "" fail.
    /// </summary>
    private static bool IsRelativeBundleName(string filename)
    {
        if (string.IsNullOrEmpty(filename) || Path.IsPathRooted(filename) || filename.IndexOf(':') >= 0)
        {
            return false;
        }
        foreach (string part in filename.Split('/', '\\'))
        {
            if (part == "..")
            {
                return false;
            }
        }
        return true;
    }
    #endregion
    /// <summary>
    /// Returns bare file names, not paths, of files directly in the folder with the bundle
    /// extension; subfolders are not searched, and an empty or missing path yields an empty list.
    /// </summary>
    List<string> GetBundleNamesUnderPath(string path)
    {
        List<string> retList = new List<string>();
        if (string.IsNullOrEmpty(path))
        {
            return retList;
        }
        DirectoryInfo rootDir = new DirectoryInfo(path);
        if (rootDir == null || !rootDir.Exists)
        {
            return retList;
        }

        FileSystemInfo[] fileInfos = rootDir.GetFileSystemInfos();
        for (int i = 0; i < fileInfos.Length; ++i)
        {
            FileInfo fileInfo = fileInfos[i] as FileInfo;
            if (fileInfo != null && fileInfo.Extension == ResourceDefine.AssetBundleFileExt)
            {
                retList.Add(fileInfo.Name);
            }
        }
        return retList;
    }

    /// <summary>
    /// Recursively deletes bundle-extension files in the folder and all subfolders, leaving the
    /// folders themselves; a file or missing path passed in is ignored.
    /// </summary>
    void DeleteAssetBundleFiles(FileSystemInfo info)
    {
        if (!info.Exists)
        {
            return;
        }
        DirectoryInfo dirInfo = info as DirectoryInfo;
        if (dirInfo == null)
        {
            return;
        }
        FileSystemInfo[] fileInfos = dirInfo.GetFileSystemInfos();
        for (int i =0; i < fileInfos.Length; ++i)
        {
            FileInfo fileInfo = fileInfos[i] as FileInfo;
            if (fileInfo != null)
            {
                if (fileInfo.Extension == ResourceDefine.AssetBundleFileExt)
                {
                    fileInfo.Delete();
                }
            }
            else
            {
                DirectoryInfo childDirInfo = fileInfos[i] as DirectoryInfo;
                if (childDirInfo != null)
                {
                    DeleteAssetBundleFiles(fileInfos[i]);
                }
            }
        }
    }

    /// <summary>
    /// Applies the recursive delete to the whole outside bundle folder.
    /// </summary>
    void CleanUpAssetBundles()
    {
        DeleteAssetBundleFiles(new DirectoryInfo(ResourceModuleAux.OutsideAssetBundleFullPath));
    }
}
