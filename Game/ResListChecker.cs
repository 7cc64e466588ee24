/*
 * Downloads the resource list from the address VersionChecker supplies, caches it under the app's
 * persistent data folder and parses its fileitem entries into LatestFileList. StartChecking clears
 * isDone and runs the AsynCheck coroutine, which retries every two seconds after failures and
 * reports download progress for the description text. If progress stalls for the timeout, the
 * coroutine shows a retry prompt and stops without setting isDone. Choosing OK restarts the check,
 * and cancel quits the application.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System;

public class ResListChecker : MonoBehaviour
{
    static ResListChecker mVerChecker = null;
    public List<fileInfoItem> LatestFileList { get { return mLatestFileList; } }
    /// <summary>
    /// Name of the file under the cache folder where the downloaded list is written.
    /// </summary>
    const string mResListLocalFileName = "#$P(02jfslkjrr3209r5832";
    /// <summary>
    /// Used both for a stall with no change in progress and for a request whose progress never
    /// leaves zero.
    /// </summary>
    const float MaxConnectionTimeOut = 5;//second
    float mLoadingProgress;
    int mTotalSize;
    /// <summary>
    /// On first access this creates a GameObject kept across scene loads and adds the component to
    /// it.
    /// </summary>
    public static ResListChecker instance
    {
        get
        {
            if (mVerChecker == null)
            {
                GameObject goTemp = new GameObject("VerChecker");
                DontDestroyOnLoad(goTemp);
                mVerChecker = goTemp.AddComponent<ResListChecker>();
            }
            return mVerChecker;
        }
    }
    public string resUpdateAddress { get { return mResUpdateAddress; } }
    public string resVersion { get { return mResUpdateVersion; } }
    public string resMD5 { get { return mResUpdateMD5; } }
    public string fileSize { get { return mFileSize; } }
    string mVerMD5 = string.Empty;
    string mResUpdateAddress = string.Empty;
    string mResUpdateVersion = string.Empty;
    string mResUpdateMD5 = string.Empty;
    string mFileSize = "0";
    public bool hasNewResource
    {
        get 
        {
            return mVerMD5 != mResUpdateMD5;
        }
    }
    public void handleResListUpdated()
    {
    }
    string mResFileContent = string.Empty;
    public void StartChecking()
    {
        mbIsDone = false;
  
        StartCoroutine(AsynCheck());
    }
    public float progress
    {
        get
        {
            return mLoadingProgress;
        }
    }

    public string description
    {
        get
        {
            // Appends progress as a percentage with one decimal, so 0.4257 shows as 42.6%.
            return "检查更新中..." + (mLoadingProgress * 100f).ToString("0.0") + "%";
        }
    }
    bool mbIsDone;
    public bool isDone
    {
        get
        {
            return mbIsDone;
        }
    }
    bool mbSuccess;
    public bool isSuccess
    {
        get
        {
            return mbSuccess;
        }
    }
    /// <summary>
    /// One entry per fileitem element, where address_backup is an empty string when that attribute
    /// is absent.
    /// </summary>
    public class fileInfoItem
    {
        public string filename;
        public string MD5;
        public string address;
        public int filesize;

        public string address_backup;
    }
    /// <summary>
    /// Filled by ParseXMLFile and exposed read-only as LatestFileList.
    /// </summary>
    List<fileInfoItem> mLatestFileList = new List<fileInfoItem>();
    const string mCacheFolderName = "cache";
    string mCachedFileListMD5 = string.Empty;
    IEnumerator AsynCheck()
    {
        bool completed = false;
        while (!completed)
        {
            // Start of this attempt, used by the timeout for a request that never starts.
            float connectionStartTime = Time.realtimeSinceStartup;

            WWW www = new WWW(DynUrlParser.AlterURL(VersionChecker.instance.mResListAddress));
            // An error right after the request is created means it failed at once, so this waits
            // two seconds and the loop builds a new request.
            if (!string.IsNullOrEmpty(www.error))
            {
                www.Dispose();
                yield return new WaitForSeconds(2.0f);
                continue;
            }
            else
            {
                if (www.error != null && www.error.Contains("404 Not Found"))
                {
                    completed = true;
                }
                else
                {
                    bool bIsTimeOut = false;
                    //确认网络相应时间
                    float epsinon = 0.00001f;
                    // last_progress and counter_start_time record when progress last moved, and a
                    // stall as long as MaxConnectionTimeOut raises the retry prompt.
                    float last_progress = 0.0f;
                    float counter_start_time = Time.realtimeSinceStartup;
                    bool is_pop_confirm = false;
                    while (!www.isDone && !bIsTimeOut)
                    {
                        mLoadingProgress = www.progress;
                        //超时处理
                        float diff_value = Mathf.Abs(last_progress - mLoadingProgress);
                        // If progress stays at 0.30 from 10 s to 15 s, the change stays within
                        // epsinon for 5 s and the prompt is raised.
                        if (diff_value <= epsinon)
                        {
                            if (Time.realtimeSinceStartup - counter_start_time >= MaxConnectionTimeOut)
                            {
                                is_pop_confirm = true;
                                break;
                            }
                        }
                        else
                        {
                            // Any movement in progress restarts the stall timer.
                            last_progress = mLoadingProgress;
                            counter_start_time = Time.realtimeSinceStartup;
                        }

                        // More than MaxConnectionTimeOut seconds since the attempt began, with
                        // progress still exactly zero, ends the loop without the prompt and leads
                        // to the retry wait below.
                        bIsTimeOut = ((Time.realtimeSinceStartup - connectionStartTime) > MaxConnectionTimeOut && www.progress == 0.0f);

                        yield return null;
                    }

                    // This path disposes the request and ends the coroutine, and mbIsDone stays
                    // false until a restarted check finishes.
                    if (is_pop_confirm)
                    {
                        if (www != null)
                        {
                            www.Dispose();
                        }

                        Debug.Log("AsynCheck,is_pop_confirm == true");

                        string str_msg = "[ffe8ca]当前网络不佳，连接中断。是否再次尝试连接？[-]";
                        // Both cancel callbacks passed here quit the application.
                        UICommon.ShowMessageBox(str_msg, OnShowBoxOkCallback, OnShowBoxCancelCallback, false, 2, false, null, OnShowBoxCancelCallback);
                        AllWndInstance.Instance.ComTipIns.Comp.SetContentLabelStyle(UIWidget.Pivot.Center, 17);

                        yield break;
                    }


                    if (www.error != null && www.error.Contains("404 Not Found"))
                    {
                        completed = true;
                    }
                    else if (!bIsTimeOut && string.IsNullOrEmpty(www.error))
                    {
                        // The raw text is kept before ExeCallbackWWW caches and parses it.
                        mResFileContent = www.text;
                        ExeCallbackWWW(www);
                        completed = true;
                    }
                    else
                    {
                        // A timeout or a non-404 error waits two seconds, after which the outer
                        // loop retries.
                        yield return new WaitForSeconds(2.0f);
                    }
                }
                www.Dispose();
            }

        }

        // Reached only after completed is set by a 404 or a successful download, and progress is
        // forced to full.
        mLoadingProgress = 1.0f;
        mbIsDone = true;

     
        yield return new AsyncOperation();
    }

    void OnShowBoxOkCallback()
    {
        // Starts a new attempt, since the earlier coroutine has already ended with yield break.
        StartCoroutine(AsynCheck());
        Debug.Log("ResListChecker,OnShowBoxOkCallback");
    }

    void OnShowBoxCancelCallback()
    {
        GameApplication.Instance.Quit();
        Debug.Log("ResListChecker,OnShowBoxCancelCallback");
    }
    void ExeCallbackWWW(WWW www)
    {
        mLoadingProgress = 1.0f;

        if (www != null && !string.IsNullOrEmpty(www.text))
        {
            // The path is persistentDataPath/cache/ followed by the list name, and the folder is
            // created first because WriteAllText does not create folders.
            string ResListPath = Application.persistentDataPath + "/" + mCacheFolderName + "/" + mResListLocalFileName;
            System.IO.Directory.CreateDirectory(new System.IO.FileInfo(ResListPath).Directory.FullName);
            System.IO.File.WriteAllText(ResListPath, www.text);
            // Has VersionChecker store the list's current MD5, so IsResListOutdated then returns
            // false until that MD5 changes.
            VersionChecker.instance.HandleResListUpdated();

            // Parsing runs only after the file and its MD5 have been saved.
            ParseXMLFile(www.text);
        }
    }
    void ParseXMLFile(string content)
    {
        XmlReaderSettings settings = new XmlReaderSettings();
        // Comment nodes are skipped, so only elements are read.
        settings.IgnoreComments = true;
        XmlReader reader = XmlReader.Create(new StringReader(content), settings);
        XmlDocument doc = new XmlDocument();
        doc.Load(reader);
        // Only direct fileitem children of the root element are read.
        XmlNodeList nl = doc.DocumentElement.SelectNodes("fileitem");
        foreach (XmlNode node in nl)
        {
            fileInfoItem newItem = new fileInfoItem();
            XmlElement item = (XmlElement)node;
            newItem.filename = item.GetAttribute("name");
            newItem.MD5 = item.GetAttribute("MD5");
            // int.Parse throws if size is missing or not an integer, which ends the loop and keeps
            // the entries already added.
            newItem.filesize = int.Parse(item.GetAttribute("size"));
            newItem.address = item.GetAttribute("address");
            if (item.HasAttribute("address_backup"))
            {
                newItem.address_backup = item.GetAttribute("address_backup");
            }
            else
            {
                newItem.address_backup = string.Empty;
            }
            mLatestFileList.Add(newItem);
        }
    }
}
