/*
 * Keeps the local extension-package asset bundles in line with the extension package data, and
 * decides whether a new package must be downloaded. StartCheckAccountExtensionPackageState first
 * deletes local bundle files that the data does not list. It then either opens the download window
 * or sets LocalExtensionPackageAssetBundleIsCheckReady. ResetExtensionPackState clears that flag
 * again, and ForceLoadNewExtensionPackage empties the pools and rescans the bundle folder.
 * PacketFlag is the value passed to the HTTP download check.
 */
using System.Collections.Generic;
using UnityEngine;
using HayUtil;

public class ExtensionPackageModule : MonoBehaviour
{
    /// <summary>
    /// 更新标志
    /// </summary>
    public static int PacketFlag;

    /// <summary>
    /// 本地扩展包资源（LabelUpdateFilesTool打出来的AssetBundle资源）检查是否完毕
    /// </summary>
    public static bool LocalExtensionPackageAssetBundleIsCheckReady = false;

    /// <summary>
    /// 清理非法文件
    /// 
    /// 打入AssetBundle的资源在本地很容易产生残留，例如扩展AssetBundle资源，如果玩家中途更改了资源比对文件的版本，就很容易造成本地残留，
    /// 此方法是扫描本地扩展资源，结合资源比对文件做了一次非法文件清理。
    /// 
    /// </summary>
    private static void CleanInvalidExtensionPackageFiles()
    {
        // Set of allowed file names, with each name as both key and value. It stays empty when
        // extension package mode is disabled or the data has no packages, so every local bundle
        // file is then treated as invalid and deleted.
        Dictionary<string, string> theFileNameDict = new Dictionary<string, string>();

        //如果没有禁用资源比对模式，则尝试读取扩展资源比对数据
        if (!PublishVersion.DisableExtensionPackageMode)
        {
            List<DownLoadData> theExtensionPackagesDatas = ViSealedXMLDB<ExtensionPackagesDatas>.GetData(0).Datas;
            if (theExtensionPackagesDatas != null && theExtensionPackagesDatas.Count > 0)
            {
                //整理绝对正常资源名单
                //由于扩展包资源的文件名都会被附加"_EP"，所以在名单比对时先要加上后缀
                foreach (DownLoadData data in theExtensionPackagesDatas)
                {
                    string fileNeedAffix = data.FileName;

                    if (!string.IsNullOrEmpty(fileNeedAffix))
                    {
                        // The affix goes between the name and the extension. For example,
                        // "ui.unity3d" becomes "ui" plus the affix plus ".unity3d", which is the
                        // form compared against local file names below.
                        fileNeedAffix = System.IO.Path.GetFileNameWithoutExtension(fileNeedAffix) + ResourceDefine.ExtensionPackageAffixWord() + System.IO.Path.GetExtension(fileNeedAffix);
                        // A name listed by more than one package is added only once.
                        if (!theFileNameDict.ContainsKey(fileNeedAffix))
                        {
                            theFileNameDict.Add(fileNeedAffix, fileNeedAffix);
                        }
                    }
                    // The file lists inside each package are allowed names too, with the same
                    // affix inserted before the extension.
                    if (data.Items != null && data.Items.Count > 0)
                    {
                        foreach (FileListData fileListData in data.Items)
                        {
                            if (!string.IsNullOrEmpty(fileListData.FileListName))
                            {
                                string theFileName = fileListData.FileListName;
                                theFileName = System.IO.Path.GetFileNameWithoutExtension(theFileName) + ResourceDefine.ExtensionPackageAffixWord() + System.IO.Path.GetExtension(theFileName);
                                if (!theFileNameDict.ContainsKey(theFileName))
                                {
                                    theFileNameDict.Add(theFileName, theFileName);
                                }
                            }
                        }
                    }
                }
            }
        }

        //整理资源
        bool isNeedResearchAB = false;
        Dictionary<string, string> thePackageNameDict = new Dictionary<string, string>();
        // Fills the dictionary with files found under the extension bundle folder. Each key is
        // used below as a full path for deletion, and only its file name part is compared.
        FileHelper.SearchLocalFiles(new System.IO.DirectoryInfo(ResourceModuleAux.ExtensionAssetBundleFullPath), ref thePackageNameDict);
        if (thePackageNameDict.Count > 0)
        {
            foreach (var item in thePackageNameDict)
            {
                string str = item.Key;
                if (!string.IsNullOrEmpty(str))
                {
                    //如果和本地合法资源对比不上则认定为非法文件
                    if (!theFileNameDict.ContainsKey(System.IO.Path.GetFileName(str)))
                    {
                        // The delete is guarded by File.Exists, but the rescan flag is set even
                        // when the file was already gone.
                        if (System.IO.File.Exists(str))
                        {
                            System.IO.File.Delete(str);
                        }
                        isNeedResearchAB = true;
                    }
                }
            }
        }

        //为了逻辑安全判断，当真正发生清理后要再度加载
        if (isNeedResearchAB)
        {
            // Rescans the bundle folder only when at least one file was judged invalid.
            ResourceModuleAux.SearchExtensionAssetBundleFile();
        }
    }

    /// <summary>
    /// 强制清理非法文件后开始检查新的扩展包是否存在
    /// </summary>
    public static void StartCheckAccountExtensionPackageState()
    {
        //强制清理非法文件
        CleanInvalidExtensionPackageFiles();

        // Every branch except the one that opens the download window sets the ready flag. The flag
        // therefore stays false only while a download is needed, even when the address is missing
        // or the mode is disabled.
        if (!PublishVersion.DisableExtensionPackageMode)
        {
            if (!string.IsNullOrEmpty(VersionChecker.instance.mExpandPackageAddress))
            {
                //直接检查服务器扩展包资源是否正常发布，客户端是否有对应最新的资源包
                if (!PublishVersion.DisableExtensionPackageMode && WWWDownLoadMng.CheckHttpDownLoad(PacketFlag))
                {
                    HayUtil.Debug.Log("Need Download Extension Package");
					
					// Closes the resident resource-loading window and opens the extension pack
					// download window in its place.
					cWndManager.Instance.OutCallDestoryResidentWnd(
						WndModuleDefine.WNDMODULE.WND_ResourceLoad,true);
					cWndManager.Instance.OutCallActiveResidentWnd(
						WndModuleDefine.WNDMODULE.WND_UIExpansionPackDLWnd);
                }
                else
                {
                    HayUtil.Debug.Log("NO Need Download Extension Package");
                    LocalExtensionPackageAssetBundleIsCheckReady = true;
                }
            }
            else
            {
                HayUtil.Debug.LogError("VersionChecker.instance.mExpandPackageAddress is null !");
                LocalExtensionPackageAssetBundleIsCheckReady = true;
            }
        }
        else
        {
            HayUtil.Debug.Log("DisableExtensionPackageMode Is TRUE!");
            LocalExtensionPackageAssetBundleIsCheckReady = true;
        }
    }

    /// <summary>
    /// 阻止扩展资源
    /// </summary>
    public static void ResetExtensionPackState()
    {
        // The check counts as not done until StartCheckAccountExtensionPackageState sets the flag
        // again.
        LocalExtensionPackageAssetBundleIsCheckReady = false;
    }

    /// <summary>
    /// 强制同步加载新的扩展包
    /// </summary>
    public static void ForceLoadNewExtensionPackage()
    {
        // Does nothing when extension package mode is disabled; otherwise it clears every asset
        // bundle pool before searching for the newest local package.
        if (PublishVersion.DisableExtensionPackageMode)
        {
            return;
        }
        //强制清理所有AssetBundle资源池
        PoolManager.Instance.ClearAllPool();

        //搜索本地最新的扩展包
        ResourceModuleAux.SearchExtensionAssetBundleFile();
    }

}
