/*
 * Works out where a game asset can be loaded from and caches each answer. The sources are a fixed
 * list of in-build Resources paths and AssetBundle files under three persistent-data subfolders;
 * the file also attaches wing models to characters and removes them. Each lookup takes a ResType
 * and a main name and builds a standard path from ResourceDefine.InnerResourcePathInPackage. That
 * path is checked against a table whose source depends on the location. The Search methods clear
 * their caches, scan a folder and fill the static tables that the Verify and Get methods read, so
 * they must run before those lookups and again after the folder changes. All state is held in
 * static dictionaries with no locking, and most caches keep a negative answer as firmly as a
 * positive one until the matching Erase method runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 资源加载器辅助工具类
/// </summary>
public class ResourceModuleAux
{
    #region AssetBundle资源加载和管理辅助方法和缓存队列: 与 AssetBundle资源加载直接有关

    public const string NotAssetBundleResources = "*NOT Package Into AssetBundle*";

    #region 游戏包外的AssetBundle文件管理

    /// <summary>
    /// 存储位置临时子目录路径
    /// </summary>
    public static readonly string OutsideAssetBundleStorePathSubPath = "LocalOutsidePackageRes/";

    /// <summary>
    /// 游戏包外AssetBundle文件完全路径
    /// </summary>
    static string mOutsideAssetBundleFullPath = null;
    /// <summary>
    /// Built on first read as persistentDataPath + "/" + the subfolder, for example
    /// &lt;persistent&gt;/LocalOutsidePackageRes/. The trailing slash lets callers append a file
    /// name directly. Later reads return the cached string without touching the disk.
    /// </summary>
    public static string OutsideAssetBundleFullPath
    {
        get
        {
            if (string.IsNullOrEmpty(mOutsideAssetBundleFullPath))
            {
                mOutsideAssetBundleFullPath = Application.persistentDataPath + "/" + OutsideAssetBundleStorePathSubPath;
                if (!string.IsNullOrEmpty(mOutsideAssetBundleFullPath))
                {
                    // CreateDirectory does nothing when the folder already exists. The field is
                    // assigned before this call, so if creation throws, the getter does not retry
                    // on a later read; it just returns the cached path.
                    Directory.CreateDirectory(mOutsideAssetBundleFullPath);
                }
            }
            return mOutsideAssetBundleFullPath;
        }
    }

    #endregion

    #region 游戏包外拓展AssetBundle文件管理

    /// <summary>
    /// 拓展存储位置临时子目录路径
    /// </summary>
    public static readonly string ExtensionAssetBundleStorePathSubPath = "LocalExtensionPackageRes/";

    /// <summary>
    /// 游戏包外拓展AssetBundle文件完全路径
    /// </summary>
    static string mExtensionAssetBundleFullPath = null;
    /// <summary>
    /// Same lazy pattern as OutsideAssetBundleFullPath, rooted at
    /// &lt;persistent&gt;/LocalExtensionPackageRes/. The folder is created on first read, so
    /// SearchExtensionAssetBundleFile always finds a directory to scan.
    /// </summary>
    public static string ExtensionAssetBundleFullPath
    {
        get
        {
            if (string.IsNullOrEmpty(mExtensionAssetBundleFullPath))
            {
                mExtensionAssetBundleFullPath = Application.persistentDataPath + "/" + ExtensionAssetBundleStorePathSubPath;
                if (!string.IsNullOrEmpty(mExtensionAssetBundleFullPath))
                {
                    Directory.CreateDirectory(mExtensionAssetBundleFullPath);
                }
            }
            return mExtensionAssetBundleFullPath;
        }
    }

    #endregion

    #region 游戏包外，玩家下载的AssetBundle文件管理

    /// <summary>
    /// 存储位置临时子目录路径
    /// </summary>
    public static readonly string InternalAssetBundleStorePathSubPath = "LocalInternalPackageRes/";

    /// <summary>
    /// 游戏包外AssetBundle文件完全路径
    /// </summary>
    static string mInternalAssetBundleFullPath = null;
    /// <summary>
    /// Same lazy pattern again, rooted at &lt;persistent&gt;/LocalInternalPackageRes/.
    /// SearchInternalAssetBundleFile scans this folder, and InternalShaderLibAssetBundleFullPath is
    /// built on top of it.
    /// </summary>
    public static string InternalAssetBundleFullPath
    {
        get
        {
            if (string.IsNullOrEmpty(mInternalAssetBundleFullPath))
            {
                mInternalAssetBundleFullPath = Application.persistentDataPath + "/" + InternalAssetBundleStorePathSubPath;
                if (!string.IsNullOrEmpty(mInternalAssetBundleFullPath))
                {
                    Directory.CreateDirectory(mInternalAssetBundleFullPath);
                }
            }
            return mInternalAssetBundleFullPath;
        }
    }

    #endregion

    #region 外部共享材质库文件完整路径

    static string   mOutsideShaderLibAssetBundleFullPath = null;
    public static string OutsideShaderLibAssetBundleFullPath
    {
        get 
        {
            if (string.IsNullOrEmpty(mOutsideShaderLibAssetBundleFullPath))
            {
                // Reading OutsideAssetBundleFullPath here also creates the outside folder as a
                // side effect. The file itself is never checked. For a folder F, shader-lib
                // keyword K and extension E, the result is F + K + E with no separator added,
                // because F already ends in a slash.
                mOutsideShaderLibAssetBundleFullPath = OutsideAssetBundleFullPath +                     // 外部资源完全名
                                                       ResourceDefine.AssetBundleFileNameCommonKeyWord[(int)ResType.T_ShaderLib] +   // 共享材质库固定关键字
                                                       ResourceDefine.AssetBundleFileExt;               // 文件扩展名
	        }
            return mOutsideShaderLibAssetBundleFullPath;
        }
    }

    #endregion

    #region 内部共享材质库文件完整路径

    static string mInternalShaderLibAssetBundleFullPath = null;
    public static string InternalShaderLibAssetBundleFullPath
    {
        get
        {
            if (string.IsNullOrEmpty(mInternalShaderLibAssetBundleFullPath))
            {
                // The name is main name + sub key + extension. The sub key comes from
                // PublishVersion, so a different key gives a different expected file name. The
                // combined string is cached after the first read, so a key that changes later at
                // runtime is not picked up here.
                mInternalShaderLibAssetBundleFullPath = InternalAssetBundleFullPath +                   // 内部资源完全名
                                                        ResourceDefine.InnerShaderLibAssetBundlePackageMainName +  // 共享材质包名
                                                        InternalAssetBundleSubKey +                         // 子量
                                                        ResourceDefine.AssetBundleFileExt;                  // 文件扩展名
	        }
	        return mInternalShaderLibAssetBundleFullPath;
        }
    }

    #endregion

    #region 内部测试专用： 游戏外部资源源目录

    /// <summary>
    /// 游戏包外资源源目录
    /// </summary>
    static string mSourceInternalAssetBundlePath = null;
    public static string SourceInternalAssetBundlePath
    {
        get
        {
            if (string.IsNullOrEmpty(mSourceInternalAssetBundlePath))
            {
                // Simply mirrors DirectStreamingAssetsPath; it is cached separately, so both
                // getters resolve the platform switch at most once each.
                mSourceInternalAssetBundlePath = DirectStreamingAssetsPath;
            }
            return mSourceInternalAssetBundlePath;
        }
    }

    static string mDirectStreamingAssetsPath = null;
    public static string DirectStreamingAssetsPath
    {
        get
        {
            // Derives the folder from Application.dataPath per platform instead of asking Unity
            // for the streaming-assets path, so each platform's layout is spelled out in the cases
            // below.
            if(string.IsNullOrEmpty(mDirectStreamingAssetsPath))
            {
                switch (Application.platform)
                {
                    #region 功能电脑平台

                    case RuntimePlatform.WindowsEditor:
                    case RuntimePlatform.WindowsPlayer:
                    case RuntimePlatform.OSXEditor:
                        // Windows editor, Windows player and macOS editor all use
                        // <dataPath>/StreamingAssets/ with a trailing slash.
                        mDirectStreamingAssetsPath = Application.dataPath + "/" + "StreamingAssets/";
                        break;

                    #endregion

                    #region IOS平台

                    case RuntimePlatform.IPhonePlayer:
                        // On iOS the bundled raw files sit under <dataPath>/Raw/.
                        mDirectStreamingAssetsPath = Application.dataPath + "/" + "Raw/";
                        break;

                    #endregion

                    #region 安卓平台

                    case RuntimePlatform.Android:
                        // On Android the path is dataPath itself with no trailing slash, unlike
                        // the other cases, so a caller appending a file name must add its own
                        // separator.
                        mDirectStreamingAssetsPath = Application.dataPath;
                        break;

                    #endregion

                    default:
                        // Every other platform, the macOS player included, gets this fixed
                        // non-empty string. Being non-empty, it is cached like a real path and the
                        // switch never runs again.
                        mDirectStreamingAssetsPath = "ErrorPath";
                        break;
                }
            }
            return mDirectStreamingAssetsPath;
        }
    }

    #endregion

    #region 游戏包内资源的AssetBundle文件管理

    /// <summary>
    /// 游戏包内AssetBundle文件目录的子计数器权重
    /// Q: 设计这个子计数器的目地是什么 A: 加密子计数器密钥, 防止玩家轻易通过自己查询游戏包内资源的原始名
    /// </summary>
    public static string InternalAssetBundleSubKey
    {
        get
        {
            // Read through on every access rather than cached. Only the combined shader-lib path
            // above keeps a copy of it.
            return PublishVersion.InnerPackageAssetBundleKey;
        }
    }

    #endregion

    /// <summary>
    /// 验证资源是否存在于包体内部
    /// </summary>
    /// <param name="_AssetType">资源类型</param>
    /// <param name="_AssetMainName">资源名</param>
    /// <param name="isAsyn">是否异步模式,默认为False</param>
    /// <param name="asynID  ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>True: 在包内; False: 不在包内</returns>
    static Dictionary<ResType, Dictionary<string, bool>> AssetIsInInnerPackageFlagDict = new Dictionary<ResType, Dictionary<string, bool>>();
    /// <summary>
    /// Answers through a two-level cache, ResType then main name, holding a bool. On a miss it
    /// builds the standard path and tests it against ValidAssetStandardPathInInnerPackageDict.
    /// Nothing in this class clears this cache, so each answer, false included, stays fixed for the
    /// rest of the process.
    /// </summary>
    public static bool VerifyAssetIsInInnerPackage(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        // Rejected input returns false without creating a cache entry, so an unknown type never
        // adds an empty inner dictionary.
        if (assetResType == ResType.T_UnkownType) { return false; }
        if (string.IsNullOrEmpty(assetMainName)) { return false; }

        if (AssetIsInInnerPackageFlagDict.ContainsKey(assetResType))
        {
            var assetMainNameResMapDict = AssetIsInInnerPackageFlagDict[assetResType];

            if (assetMainNameResMapDict.ContainsKey(assetMainName))
            {
                bool result0 = assetMainNameResMapDict[assetMainName];
                return result0;
            }
            else
            {
                string asserStandardPath  = GetAssetStandardPathInInnerPackage(assetResType, assetMainName, isAsyn, asynID);
                bool result1 = VerifyInnerPackageContainAssetStandardPath(asserStandardPath, isAsyn, asynID);
                // A false result is stored as well. If the valid-path list later gained this path,
                // the cached false would still be returned for this name.
                assetMainNameResMapDict.Add(assetMainName, result1);
                return result1;
            }
        }

        // First query for this ResType: the inner dictionary is registered before the lookup runs.
        // If the lookup throws, an empty inner dictionary stays behind and the next call takes the
        // branch above.
        var newAssetMainNameResMapDict = new Dictionary<string, bool>();
        AssetIsInInnerPackageFlagDict.Add(assetResType, newAssetMainNameResMapDict);
        {
            string asserStandardPath = GetAssetStandardPathInInnerPackage(assetResType, assetMainName, isAsyn, asynID);
            bool result1 = VerifyInnerPackageContainAssetStandardPath(asserStandardPath, isAsyn, asynID);
            newAssetMainNameResMapDict.Add(assetMainName, result1);
            return result1;
        }
    }

    /// <summary>
    /// 获取资源的包内路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn">是否异步模式,默认为False</param>
    /// <param name="asynID  ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>true: 资源的包内路径; false: String.Empty 并不代表真的找不到对应的, 需要调用确认</returns>
    static Dictionary<ResType, Dictionary<string, string>> AssetStandardPathInInnerPackageDict = new Dictionary<ResType, Dictionary<string, string>>();
    /// <summary>
    /// Caches the built standard path per ResType and name. The builder is deterministic, so the
    /// cache only saves the string concatenation on repeated queries.
    /// </summary>
    public static string GetAssetStandardPathInInnerPackage(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }

        if (AssetStandardPathInInnerPackageDict.ContainsKey(assetResType))
        {
            var innerPackageAssetMainNameMapToAssetStandardPathDict = AssetStandardPathInInnerPackageDict[assetResType];

            if (innerPackageAssetMainNameMapToAssetStandardPathDict.ContainsKey(assetMainName))
            {
                string cacheStandardPath = innerPackageAssetMainNameMapToAssetStandardPathDict[assetMainName];
                return cacheStandardPath;
            }
            else
            {
                string standardPath2 = BuildAssetStandardPathInInnerPackage(assetResType, assetMainName, isAsyn, asynID);
                innerPackageAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
                return standardPath2;
            }
        }

        // Unlike VerifyAssetIsInInnerPackage, the new inner dictionary is added to the outer one
        // only after the build succeeds. An exception, such as a ResType with no entry in the
        // prefix table, therefore leaves no partial cache state.
        var newInnerPackageAssetMainNameMapToAssetStandardPathDict = new Dictionary<string, string>();
        {
            string standardPath2 = BuildAssetStandardPathInInnerPackage(assetResType, assetMainName, isAsyn, asynID);
            newInnerPackageAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
            AssetStandardPathInInnerPackageDict.Add(assetResType, newInnerPackageAssetMainNameMapToAssetStandardPathDict);
            return standardPath2;
        }
    }

    /// <summary>
    /// 构建资源的包内路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn">是否异步模式,默认为False</param>
    /// <param name="asynID  ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>资源的包内路径 并不代表真的找的到对应的, 需要调用确认</returns>
    static string BuildAssetStandardPathInInnerPackage(ResType assetResType, string assetMainName, bool isAsyn, uint asynID)
    {
        string result = string.Empty;

        // Plain concatenation of a per-type folder prefix and the name, indexed by the enum's
        // integer value. For example, with prefix "Prefab/Hero/" and name "Knight" the result is
        // "Prefab/Hero/Knight".
        result = ResourceDefine.InnerResourcePathInPackage[(int)assetResType] + assetMainName;

        return result;
    }

    /// <summary>
    /// 验证资源包内包含资源
    /// </summary>
    /// <param name="_AssetStandardPath">资源的标准路径</param>
    static bool VerifyInnerPackageContainAssetStandardPath(string _AssetStandardPath, bool isAsyn, uint asynID)
    {
        if (string.IsNullOrEmpty(_AssetStandardPath)) { return false; }

        // Only key presence matters; the table's values are all null.
        return ValidAssetStandardPathInInnerPackageDict.ContainsKey(_AssetStandardPath);
    }

    /// <summary>
    /// 有效的游戏包固有资源的Key=资源标准路径, Value=Register Path
    /// </summary>
    static Dictionary<string, string> mValidAssetStandardPathInInnerPackageDict = null;
    static Dictionary<string, string> ValidAssetStandardPathInInnerPackageDict
    {
        get
        {
            // Built on first read. The field is assigned before the table is filled, so if filling
            // throws partway, later reads return the partial table instead of retrying.
            if (null == mValidAssetStandardPathInInnerPackageDict)
            {
                mValidAssetStandardPathInInnerPackageDict = new Dictionary<string, string>();
                InitValidAssetStandardPathInInnerPackageDict(mValidAssetStandardPathInInnerPackageDict);
            }
            return mValidAssetStandardPathInInnerPackageDict;
        }
    }

    /// <summary>
    /// 初始化包体内有效资源Key值表
    /// </summary>
    static void InitValidAssetStandardPathInInnerPackageDict(Dictionary<string, string> _Dict)
    {
        // Copies every non-empty standard path from InResourcesFolderAsset as a key with a null
        // value. Repeats are skipped, so a repeated path never makes Add throw.
        if (null != InResourcesFolderAsset.StandardAssetPath && InResourcesFolderAsset.StandardAssetPath.Length > 0)
        {
            foreach (string standardPath in InResourcesFolderAsset.StandardAssetPath)
            {
                if (string.IsNullOrEmpty(standardPath)) { continue; }
                if (_Dict.ContainsKey(standardPath)) { continue; }
                _Dict.Add(standardPath, null);
            }
        }


    }

    #endregion

    #region 游戏包外资源的AssetBundle文件管理

    /// <summary>
    /// 验证资源是否存在于包体外部且关联在AssetBundle文件中
    /// </summary>
    /// <param name="_AssetType">资源类型</param>
    /// <param name="_AssetMainName">资源名</param>
    /// <param name="isAsyn">是否异步模式,默认为False</param>
    /// <param name="asynID  ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>True: 在包外且关联在AssetBundle文件中; False: 不在包外</returns>
    static Dictionary<ResType, Dictionary<string, bool>> AssetIsInOutsideAssetBundleFlagDict = new Dictionary<ResType, Dictionary<string, bool>>();
    /// <summary>
    /// Chains three steps: build the standard path, convert it to the path form used inside
    /// bundles, then test that against the table filled by SearchOutsideAssetBundleFile. Its cache
    /// is emptied by EraseOutsideAssetBundleCache at the start of each search, so answers reflect
    /// the last scan. A query made before any scan caches false until the next scan.
    /// </summary>
    public static bool VerifyAssetIsInOutsideAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        if (assetResType == ResType.T_UnkownType) { return false; }
        if (string.IsNullOrEmpty(assetMainName)) { return false; }

        if (AssetIsInOutsideAssetBundleFlagDict.ContainsKey(assetResType))
        {
            var assetMainNameResMapDict = AssetIsInOutsideAssetBundleFlagDict[assetResType];

            if (assetMainNameResMapDict.ContainsKey(assetMainName))
            {
                bool result0 = assetMainNameResMapDict[assetMainName];
                return result0;
            }
            else
            {
                string assetStandardPath    = GetAssetStandardPathInOutsideAssetBundle(assetResType, assetMainName, isAsyn, asynID);
                // Converts, for example, "Prefab/Hero/Knight" through AssetPathMapTable when it is
                // listed there. Otherwise it falls back to the lower-cased "prefab/hero/knight".
                string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
                bool result1                = VerifyOutsideAssetBundleContainAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
                assetMainNameResMapDict.Add(assetMainName, result1);
                return result1;
            }
        }

        var newAssetMainNameResMapDict = new Dictionary<string, bool>();
        // Same ordering as the inner-package check: the empty per-type dictionary is registered
        // before the three lookup steps run.
        AssetIsInOutsideAssetBundleFlagDict.Add(assetResType, newAssetMainNameResMapDict);
        {
            string assetStandardPath    = GetAssetStandardPathInOutsideAssetBundle(assetResType, assetMainName, isAsyn, asynID);
            string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
            bool result1                = VerifyOutsideAssetBundleContainAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
            newAssetMainNameResMapDict.Add(assetMainName, result1);
            return result1;
        }
    }

    /// <summary>
    /// 获取资源所在游戏包外AssetBundle文件的完全路径
    /// </summary>
    public static Dictionary<ResType, Dictionary<string, string>> AssetTypeAssetMainNameMapToOutsideAssetBundleFullPathDict = new Dictionary<ResType, Dictionary<string, string>>();
    /// <summary>
    /// Returns the full file path of the outside bundle that holds the asset, or an empty string.
    /// The empty answer is cached as well, until the next SearchOutsideAssetBundleFile clears this
    /// public dictionary.
    /// </summary>
    public static string GetOutsideAssetBundleFullPath(ResType _assetType, string _AssetMainName, bool isAsyn, uint asynID)
    {
        if (_assetType == ResType.T_UnkownType) { return string.Empty; }
        if (string.IsNullOrEmpty(_AssetMainName)) { return string.Empty; }

        if (AssetTypeAssetMainNameMapToOutsideAssetBundleFullPathDict.ContainsKey(_assetType))
        {
            var assetMainNameMapDict = AssetTypeAssetMainNameMapToOutsideAssetBundleFullPathDict[_assetType];

            if (assetMainNameMapDict.ContainsKey(_AssetMainName))
            {
                string cachePath = assetMainNameMapDict[_AssetMainName];
                return cachePath;
            }
            else
            {
                string assetStandardPath    = GetAssetStandardPathInOutsideAssetBundle(_assetType, _AssetMainName, isAsyn, asynID);
                string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
                // Empty when no scanned bundle lists this path. Because the add step rejects empty
                // bundle paths, an empty string can only mean "not found".
                string navPath              = QueryOutsideAssetBundleFullPathByAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
                assetMainNameMapDict.Add(_AssetMainName, navPath);
                return navPath;
            }
        }

        var newAssetMainNameMapDict = new Dictionary<string, string>();
        AssetTypeAssetMainNameMapToOutsideAssetBundleFullPathDict.Add(_assetType, newAssetMainNameMapDict);
        {
            string assetStandardPath    = GetAssetStandardPathInOutsideAssetBundle(_assetType, _AssetMainName, isAsyn, asynID);
            string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
            string navPath              = QueryOutsideAssetBundleFullPathByAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
            newAssetMainNameMapDict.Add(_AssetMainName, navPath);
            return navPath;
        }
    }


    /// <summary>
    /// 获取资源位于游戏包外标准路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn      ">是否为异步模式</param>
    /// <param name="asynID      ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>? 资源位于游戏包外标准路径</returns>
    static Dictionary<ResType, Dictionary<string, string>> AssetStandardPathInOutsideAssetBundleDict = new Dictionary<ResType, Dictionary<string, string>>();
    /// <summary>
    /// A per-name cache of the built standard path, like the inner-package one.
    /// EraseOutsideAssetBundleCache does not clear it, since its result depends only on the
    /// ResourceDefine table and not on the scanned files.
    /// </summary>
    public static string GetAssetStandardPathInOutsideAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }

        if (AssetStandardPathInOutsideAssetBundleDict.ContainsKey(assetResType))
        {
            var OutsideAssetBundleAssetMainNameMapToAssetStandardPathDict = AssetStandardPathInOutsideAssetBundleDict[assetResType];

            if (OutsideAssetBundleAssetMainNameMapToAssetStandardPathDict.ContainsKey(assetMainName))
            {
                return OutsideAssetBundleAssetMainNameMapToAssetStandardPathDict[assetMainName];
            }
            else
            {
                string standardPath2 = BuildAssetStandardPathInOutsideAssetBundle(assetResType, assetMainName, isAsyn, asynID);
                OutsideAssetBundleAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
                return standardPath2;
            }
        }

        var newOutsideAssetBundleAssetMainNameMapToAssetStandardPathDict = new Dictionary<string, string>();
        {
            string standardPath2 = BuildAssetStandardPathInOutsideAssetBundle(assetResType, assetMainName, isAsyn, asynID);
            newOutsideAssetBundleAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
            AssetStandardPathInOutsideAssetBundleDict.Add(assetResType, newOutsideAssetBundleAssetMainNameMapToAssetStandardPathDict);
            return standardPath2;
        }
    }

    /// <summary>
    /// 构建资源位于游戏包外标准路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn      ">是否为异步模式</param>
    /// <param name="asynID      ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>资源位于游戏包外标准路径</returns>
    static string BuildAssetStandardPathInOutsideAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID)
    {
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }

        // Uses the same prefix table as the in-build path, so one asset has the same standard path
        // in every location. The locations differ only in which table that path is checked
        // against.
        string result = ResourceDefine.InnerResourcePathInPackage[(int)assetResType] + assetMainName;

        return result;
    }

    static string QueryOutsideAssetBundleFullPathByAssetInnerBundlePath(string _AssetInnerPath, bool isAsyn, uint asynID)
    {
        if (string.IsNullOrEmpty(_AssetInnerPath)) { return string.Empty; }

        string fullPath = null;

        // Hits only after AnalyzeAssetInnerBundlePathMapToOutsideAssetBundleFileFullPath has run.
        // Before any scan the table is empty and every query falls through to the empty string.
        if (AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict.TryGetValue(_AssetInnerPath, out fullPath))
        {
            return fullPath;
        }

        return string.Empty;
    }

    static bool VerifyOutsideAssetBundleContainAssetInnerBundlePath(string _AssetInnerPath, bool isAsyn, uint asynID)
    {
        if (string.IsNullOrEmpty(_AssetInnerPath)) { return false; }
        // Same table as the query above, but answers only presence, without the bundle path.
        return AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict.ContainsKey(_AssetInnerPath);
    }

    /// <summary>
    /// 清空外部AssetBundle文件的缓存
    /// </summary>
    static void EraseOutsideAssetBundleCache()
    {
        // Clears the two per-name answer caches first, then the file list and the asset-path table
        // they were derived from, so no cached answer can outlive the data behind it.
        AssetIsInOutsideAssetBundleFlagDict.Clear();
        AssetTypeAssetMainNameMapToOutsideAssetBundleFullPathDict.Clear();

        OutsideAssetBundleFullPathDict.Clear();
        AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict.Clear();
    }

    /// <summary>
    /// 搜索所有游戏包外AssetBundle文件
    /// </summary>
    static Dictionary<string, string> OutsideAssetBundleFullPathDict = new Dictionary<string, string>();
    public static void SearchOutsideAssetBundleFile()
    {
        // Erasing first means a missing folder or an empty scan leaves every outside lookup
        // returning false or empty, never answers from an earlier scan.
        EraseOutsideAssetBundleCache();

        // The getter creates the folder and never yields an empty string, so this return is only a
        // guard.
        if (string.IsNullOrEmpty(OutsideAssetBundleFullPath))
        {
            return;
        }

        // Fills OutsideAssetBundleFullPathDict with short file name → full path for every matching
        // file in the folder tree. Analysis below depends on this list, so the two calls must stay
        // in this order.
        ListAssetBundleFiles(new DirectoryInfo(OutsideAssetBundleFullPath), ref OutsideAssetBundleFullPathDict);

        AnalyzeAssetInnerBundlePathMapToOutsideAssetBundleFileFullPath();
    }

    /// <summary>
    /// 分析出游戏包外AssetBundle文件路径表
    /// </summary>
    static Dictionary<string, string> AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict = new Dictionary<string, string>();
    static void AnalyzeAssetInnerBundlePathMapToOutsideAssetBundleFileFullPath()
    {
        // Cleared here as well as in Erase, so the analysis gives the same result if run on its
        // own.
        AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict.Clear();

        // 有效性验证
        if (OutsideAssetBundleFullPathDict.Count <= 0)
        {
            return;
        }

        // 预处理
        List<string> resFullPathList = new List<string>();
        {
            // 过虑出所有非Shaderlib文件
            foreach (var dstPair in OutsideAssetBundleFullPathDict)
            {
                // A substring test on the short file name. Any bundle whose name contains the
                // shader-lib keyword anywhere is left out of the asset table, not only an exact
                // match.
                if (dstPair.Key.Contains(ResourceDefine.AssetBundleFileNameCommonKeyWord[(int)ResType.T_ShaderLib]))
                {
                    continue;
                }

                // The file is checked again because the listing holds paths only and the file may
                // have gone since it was taken.
                if (File.Exists(dstPair.Value))
                {
                    resFullPathList.Add(dstPair.Value);
                }
            }

            // 排序
            if (resFullPathList.Count > 0)
            {
                if (resFullPathList.Count > 1)
                {
                    // Sorted ascending with the default (culture-aware) string comparison on full
                    // paths. Since the add step overwrites a repeated key, the bundle that sorts
                    // last owns any shared asset path. For example, if ".../a" and ".../b" both
                    // contain one asset, it maps to ".../b".
                    resFullPathList.Sort();   // 原始字典排序
                }
            }

        }

        // 解析, 构建资源关联表
        if (resFullPathList.Count > 0)
        {
            foreach (string resFullPath in resFullPathList)
            {
                // LoadFromFile returns null when a file cannot be opened as a bundle. Such a file
                // is skipped with nothing recorded for it.
                AssetBundle ab = AssetBundle.LoadFromFile(resFullPath);
                if (null != ab)
                {
                    // Regular assets are added as listed. Scene paths follow separately with the
                    // scene flag, so they are reshaped into the key form used for scenes.
                    var allAssetPathArray = ab.GetAllAssetNames();
                    if (allAssetPathArray.Length > 0)
                    {
                        foreach (var dstAssetPath in allAssetPathArray)
                        {
                            AddAssetInnerBundlePathMapToOutsideAssetBundleFullPathDict(dstAssetPath, resFullPath, false);
                        }
                    }

                    allAssetPathArray = ab.GetAllScenePaths();
                    if (allAssetPathArray.Length > 0)
                    {
                        foreach (var dstAssetPath in allAssetPathArray)
                        {
                            AddAssetInnerBundlePathMapToOutsideAssetBundleFullPathDict(dstAssetPath, resFullPath, true);
                        }
                    }

                    // Unload(true) also releases objects loaded from the bundle. This method loads
                    // none, and only the name lists, already copied into the table, were needed.
                    ab.Unload(true);
                }

            }
        }
    }

    /// <summary>
    /// Records that an asset path lives in a bundle file. Empty input is ignored, which keeps every
    /// stored bundle path non-empty. A repeated asset path is overwritten, so the most recently
    /// analysed bundle wins.
    /// </summary>
    static void AddAssetInnerBundlePathMapToOutsideAssetBundleFullPathDict(string _assetPath, string _aasetBundlePath, bool _isSceneAsset)
    {
        if (string.IsNullOrEmpty(_assetPath) || string.IsNullOrEmpty(_aasetBundlePath))
        {
            return;
        }

        string dstAssetPath = _assetPath;
        if (_isSceneAsset)
        {
            if (!string.IsNullOrEmpty(Path.GetExtension(_assetPath)))
            {
                // Removes the extension but keeps the folder. For example,
                // "Assets/Scenes/Town.unity" becomes "Assets/Scenes/Town", with any backslashes
                // from GetDirectoryName turned into slashes. A bare "Town.unity" becomes "/Town",
                // because the directory part is empty.
                dstAssetPath = Path.GetDirectoryName(_assetPath).Replace("\\", "/") + "/" + Path.GetFileNameWithoutExtension(_assetPath);
            }

            // Only scene keys are lower-cased here; regular asset names are stored exactly as the
            // bundle listed them. The earlier example therefore ends as "assets/scenes/town".
            dstAssetPath = dstAssetPath.ToLower();
        }

        // Overwriting on a repeat is what makes the sort order above decide ownership.
        if (AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict.ContainsKey(dstAssetPath))
        {
            AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict[dstAssetPath] = _aasetBundlePath;
        }
        else
        {
            AssetInnerBundlePathMapToOutsideAssetBundleFullPathDict.Add(dstAssetPath, _aasetBundlePath);
        }
    }

#endregion


#region 游戏包外拓展资源的AssetBundle文件管理

    /// <summary>
    /// 验证资源是否存在于拓展包体外部且关联在AssetBundle文件中
    /// </summary>
    /// <param name="_AssetType">资源类型</param>
    /// <param name="_AssetMainName">资源名</param>
    /// <param name="isAsyn">是否异步模式,默认为False</param>
    /// <param name="asynID  ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>True: 在包外且关联在AssetBundle文件中; False: 不在包外</returns>
    static Dictionary<ResType, Dictionary<string, bool>> AssetIsInExtensionAssetBundleFlagDict = new Dictionary<ResType, Dictionary<string, bool>>();
    /// <summary>
    /// The disable flag is checked before the cache and its answer is not stored. Switching the
    /// mode off takes effect at once, and switching it back on returns whatever was cached before.
    /// </summary>
    public static bool VerifyAssetIsInExtensionAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        //若禁用扩展包模式
        if (PublishVersion.DisableExtensionPackageMode) { return false; }

        if (assetResType == ResType.T_UnkownType) { return false; }
        if (string.IsNullOrEmpty(assetMainName)) { return false; }

        // Same standard path → bundle path → membership chain as the outside check, but against
        // the table built by SearchExtensionAssetBundleFile.
        if (AssetIsInExtensionAssetBundleFlagDict.ContainsKey(assetResType))
        {
            var assetMainNameResMapDict = AssetIsInExtensionAssetBundleFlagDict[assetResType];

            if (assetMainNameResMapDict.ContainsKey(assetMainName))
            {
                bool result0 = assetMainNameResMapDict[assetMainName];
                return result0;
            }
            else
            {
                string assetStandardPath    = GetAssetStandardPathInExtensionAssetBundle(assetResType, assetMainName, isAsyn, asynID);
                string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
                bool result1                = VerifyExtensionAssetBundleContainAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
                assetMainNameResMapDict.Add(assetMainName, result1);
                return result1;
            }
        }

        var newAssetMainNameResMapDict = new Dictionary<string, bool>();
        AssetIsInExtensionAssetBundleFlagDict.Add(assetResType, newAssetMainNameResMapDict);
        {
            string assetStandardPath    = GetAssetStandardPathInExtensionAssetBundle(assetResType, assetMainName, isAsyn, asynID);
            string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
            bool result1                = VerifyExtensionAssetBundleContainAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
            newAssetMainNameResMapDict.Add(assetMainName, result1);
            return result1;
        }
    }

    /// <summary>
    /// 获取资源所在拓展包外AssetBundle文件的完全路径
    /// </summary>
    public static Dictionary<ResType, Dictionary<string, string>> AssetTypeAssetMainNameMapToExtensionAssetBundleFullPathDict = new Dictionary<ResType, Dictionary<string, string>>();
    public static string GetExtensionAssetBundleFullPath(ResType _assetType, string _AssetMainName, bool isAsyn, uint asynID)
    {
        // With extension mode disabled, every query returns empty and the cache below is neither
        // read nor written.
        if (PublishVersion.DisableExtensionPackageMode) { return string.Empty; }
        if (_assetType == ResType.T_UnkownType) { return string.Empty; }
        if (string.IsNullOrEmpty(_AssetMainName)) { return string.Empty; }

        if (AssetTypeAssetMainNameMapToExtensionAssetBundleFullPathDict.ContainsKey(_assetType))
        {
            var assetMainNameMapDict = AssetTypeAssetMainNameMapToExtensionAssetBundleFullPathDict[_assetType];

            if (assetMainNameMapDict.ContainsKey(_AssetMainName))
            {
                string cachePath = assetMainNameMapDict[_AssetMainName];
                return cachePath;
            }
            else
            {
                string assetStandardPath    = GetAssetStandardPathInExtensionAssetBundle(_assetType, _AssetMainName, isAsyn, asynID);
                string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
                string navPath              = QueryExtensionAssetBundleFullPathByAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
                // An empty result is cached too, until the next extension scan clears this public
                // dictionary.
                assetMainNameMapDict.Add(_AssetMainName, navPath);
                return navPath;
            }
        }

        var newAssetMainNameMapDict = new Dictionary<string, string>();
        AssetTypeAssetMainNameMapToExtensionAssetBundleFullPathDict.Add(_assetType, newAssetMainNameMapDict);
        {
            string assetStandardPath    = GetAssetStandardPathInExtensionAssetBundle(_assetType, _AssetMainName, isAsyn, asynID);
            string assetInnerDirPath    = CovertAssetStandardPathToAssetInnerBundlePath(assetStandardPath);
            string navPath              = QueryExtensionAssetBundleFullPathByAssetInnerBundlePath(assetInnerDirPath, isAsyn, asynID);
            newAssetMainNameMapDict.Add(_AssetMainName, navPath);
            return navPath;
        }
    }


    /// <summary>
    /// 获取资源位于游戏包外标准路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn      ">是否为异步模式</param>
    /// <param name="asynID      ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>? 资源位于游戏包外标准路径</returns>
    static Dictionary<ResType, Dictionary<string, string>> AssetStandardPathInExtensionAssetBundleDict = new Dictionary<ResType, Dictionary<string, string>>();
    /// <summary>
    /// A separate per-name cache of the standard path, built from the same prefix table as the
    /// outside and in-build paths, so its values match theirs.
    /// </summary>
    public static string GetAssetStandardPathInExtensionAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }

        if (AssetStandardPathInExtensionAssetBundleDict.ContainsKey(assetResType))
        {
            var ExtensionAssetBundleAssetMainNameMapToAssetStandardPathDict = AssetStandardPathInExtensionAssetBundleDict[assetResType];

            if (ExtensionAssetBundleAssetMainNameMapToAssetStandardPathDict.ContainsKey(assetMainName))
            {
                return ExtensionAssetBundleAssetMainNameMapToAssetStandardPathDict[assetMainName];
            }
            else
            {
                string standardPath2 = BuildAssetStandardPathInExtensionAssetBundle(assetResType, assetMainName, isAsyn, asynID);
                ExtensionAssetBundleAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
                return standardPath2;
            }
        }

        var newExtensionAssetBundleAssetMainNameMapToAssetStandardPathDict = new Dictionary<string, string>();
        {
            string standardPath2 = BuildAssetStandardPathInExtensionAssetBundle(assetResType, assetMainName, isAsyn, asynID);
            newExtensionAssetBundleAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
            AssetStandardPathInExtensionAssetBundleDict.Add(assetResType, newExtensionAssetBundleAssetMainNameMapToAssetStandardPathDict);
            return standardPath2;
        }
    }

    /// <summary>
    /// 构建资源位于游戏包外标准路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn      ">是否为异步模式</param>
    /// <param name="asynID      ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>资源位于游戏包外标准路径</returns>
    static string BuildAssetStandardPathInExtensionAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID)
    {
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }

        // Same concatenation as the other builders. For example, prefix "Prefab/Hero/" and name
        // "Knight" gives "Prefab/Hero/Knight".
        string result = ResourceDefine.InnerResourcePathInPackage[(int)assetResType] + assetMainName;

        return result;
    }

    static string QueryExtensionAssetBundleFullPathByAssetInnerBundlePath(string _AssetInnerPath, bool isAsyn, uint asynID)
    {
        if (string.IsNullOrEmpty(_AssetInnerPath)) { return string.Empty; }

        string fullPath = null;

        // Values are never empty because the extension add step ignores empty bundle paths, so an
        // empty return always means "not found".
        if (AssetInnerBundlePathMapToExtensionAssetBundleFullPathDict.TryGetValue(_AssetInnerPath, out fullPath))
        {
            return fullPath;
        }

        return string.Empty;
    }

    static bool VerifyExtensionAssetBundleContainAssetInnerBundlePath(string _AssetInnerPath, bool isAsyn, uint asynID)
    {
        if (string.IsNullOrEmpty(_AssetInnerPath)) { return false; }
        // Presence-only form of the query above.
        return AssetInnerBundlePathMapToExtensionAssetBundleFullPathDict.ContainsKey(_AssetInnerPath);
    }

    /// <summary>
    /// 清空拓展外部AssetBundle文件的缓存
    /// </summary>
    static void EraseExtensionAssetBundleCache()
    {
        // Clears the answer caches and both source tables together, so no cached answer outlives
        // the scan it came from.
        AssetIsInExtensionAssetBundleFlagDict.Clear();
        AssetTypeAssetMainNameMapToExtensionAssetBundleFullPathDict.Clear();

        ExtensionAssetBundleFullPathDict.Clear();
        AssetInnerBundlePathMapToExtensionAssetBundleFullPathDict.Clear();
    }

    /// <summary>
    /// 搜索所有游戏包外AssetBundle文件
    /// </summary>
    static Dictionary<string, string> ExtensionAssetBundleFullPathDict = new Dictionary<string, string>();
    public static void SearchExtensionAssetBundleFile()
    {
        // Erasing runs before the disable check. Calling the search while the mode is off empties
        // the extension tables instead of leaving the previous scan in place.
        EraseExtensionAssetBundleCache();

        //若禁用扩展包模式
        if (PublishVersion.DisableExtensionPackageMode) { return; }

        if (string.IsNullOrEmpty(ExtensionAssetBundleFullPath))
        {
            return;
        }

        // Fills ExtensionAssetBundleFullPathDict with short name → full path, which the analysis
        // below reads, so these two calls keep this order.
        ListAssetBundleFiles(new DirectoryInfo(ExtensionAssetBundleFullPath), ref ExtensionAssetBundleFullPathDict);

        AnalyzeAssetInnerBundlePathMapToExtensionAssetBundleFileFullPath();
    }

    /// <summry>
    /// 分析出游戏包外AssetBundle文件路径表
    /// </summry>
    static Dictionary<string, string> AssetInnerBundlePathMapToExtensionAssetBundleFullPathDict = new Dictionary<string, string>();
    static void AnalyzeAssetInnerBundlePathMapToExtensionAssetBundleFileFullPath()
    {
        // Cleared here too, so running the analysis alone still starts from an empty table.
        AssetInnerBundlePathMapToExtensionAssetBundleFullPathDict.Clear();

        // 有效性验证
        if (ExtensionAssetBundleFullPathDict.Count <= 0)
        {
            return;
        }

        // 预处理
        List<string> resFullPathList = new List<string>();
        {
            // 过虑出所有非Shaderlib文件
            foreach (var dstPair in ExtensionAssetBundleFullPathDict)
            {
                // The same substring filter as the outside scan: any bundle whose short name
                // contains the shader-lib keyword is left out.
                if (dstPair.Key.Contains(ResourceDefine.AssetBundleFileNameCommonKeyWord[(int)ResType.T_ShaderLib]))
                {
                    continue;
                }

                if (File.Exists(dstPair.Value))
                {
                    resFullPathList.Add(dstPair.Value);
                }
            }

            // 排序
            if (resFullPathList.Count > 0)
            {
                if (resFullPathList.Count > 1)
                {
                    // Same ascending default string order as the outside scan. The reversal below
                    // turns it into a last-sorted-first walk.
                    resFullPathList.Sort();   // 原始字典排序
                }
            }
        }

        // 使用倒序构建资源关联表 -- 使得高优先级的补丁包被先缓存
        List<string> resFullPathListReversed = new List<string>();
        {
            if (resFullPathList.Count > 0)
            {
                // The sorted list is walked from its end. Because
                // AddAssetInnerBundlePathMapToExtensionAssetBundleFullPathDict keeps the first entry
                // on a repeated key, the bundle read first, which is the last in sorted order, keeps
                // any asset path that several bundles share.
                for (int i = resFullPathList.Count - 1; i >= 0; i--)
                {
                    resFullPathListReversed.Add(resFullPathList[i]);
                }
            }
        }

        // 解析, 构建资源关联表
        if (resFullPathListReversed.Count > 0)
        {
            // The outside scan walks forward and overwrites; this one walks backward and keeps the
            // first. Both end with the same owner for a shared asset path: the bundle whose full
            // path sorts last.
            foreach (string resFullPath in resFullPathListReversed)
            {
                // A file that fails to open yields null and contributes nothing. The remaining
                // bundles are still read.
                AssetBundle ab = AssetBundle.LoadFromFile(resFullPath);
                if (null != ab)
                {
                    var allAssetPathArray = ab.GetAllAssetNames();
                    if (allAssetPathArray.Length > 0)
                    {
                        foreach (var dstAssetPath in allAssetPathArray)
                        {
                            AddAssetInnerBundlePathMapToExtensionAssetBundleFullPathDict(dstAssetPath, resFullPath, false);
                        }
                    }

                    allAssetPathArray = ab.GetAllScenePaths();
                    if (allAssetPathArray.Length > 0)
                    {
                        foreach (var dstAssetPath in allAssetPathArray)
                        {
                            AddAssetInnerBundlePathMapToExtensionAssetBundleFullPathDict(dstAssetPath, resFullPath, true);
                        }
                    }

                    // Only name lists were read, so unloading with true releases the bundle
                    // without affecting anything the game has loaded through this method.
                    ab.Unload(true);
                }

            }
        }
    }

    /// <summary>
    /// Same key shaping as the outside add step: scene paths lose their extension and are
    /// lower-cased, while other asset names are stored as listed.
    /// </summary>
    static void AddAssetInnerBundlePathMapToExtensionAssetBundleFullPathDict(string _assetPath, string _aasetBundlePath, bool _isSceneAsset)
    {
        if (string.IsNullOrEmpty(_assetPath) || string.IsNullOrEmpty(_aasetBundlePath))
        {
            return;
        }

        string dstAssetPath = _assetPath;
        if (_isSceneAsset)
        {
            if (!string.IsNullOrEmpty(Path.GetExtension(_assetPath)))
            {
                dstAssetPath = Path.GetDirectoryName(_assetPath).Replace("\\", "/") + "/" + Path.GetFileNameWithoutExtension(_assetPath);
            }

            dstAssetPath = dstAssetPath.ToLower();
        }

        // For example, if "x" is first seen in bundle B and later in bundle A, this check keeps B.
        if (AssetInnerBundlePathMapToExtensionAssetBundleFullPathDict.ContainsKey(dstAssetPath))
        {
            // On a repeated key the bundle read first is kept. With the reversed walk above, the
            // file that sorts last ends up as the owner.
            return;
        }
        else
        {
            AssetInnerBundlePathMapToExtensionAssetBundleFullPathDict.Add(dstAssetPath, _aasetBundlePath);
        }
    }

#endregion

#region 游戏包外，玩家下载的AssetBundle文件管理

    /// <summary>
    /// 验证资源是否存在于游戏包外且为玩家下载资源
    /// </summary>
    /// <param name="_AssetType">资源类型</param>
    /// <param name="_AssetMainName">资源名</param>
    /// <param name="isAsyn">是否异步模式,默认为False</param>
    /// <param name="asynID  ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>True: 在包外且为玩家下载资源; False: 不是玩家下载资源</returns>
    static Dictionary<ResType, Dictionary<string, bool>> AssetIsInInternalAssetBundleFlagDict = new Dictionary<ResType, Dictionary<string, bool>>();
    public static bool VerifyAssetIsInInternalAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        return false;
    }

    /// <summary>
    /// 获取资源所在游戏包外AssetBundle文件的完全路径
    /// </summary>
    public static Dictionary<ResType, Dictionary<string, string>> AssetTypeAssetMainNameMapToInternalAssetBundleFullPathDict = new Dictionary<ResType, Dictionary<string, string>>();
    public static string GetInternalAssetBundleFullPath(ResType _assetType, string _AssetMainName, bool isAsyn, uint asynID)
    {
        return string.Empty;
    }


    /// <summary>
    /// 获取资源的加载路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn">是否异步模式,默认为False</param>
    /// <param name="asynID  ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>true: 资源的包内路径; false: String.Empty 并不代表真的找不到对应的, 需要调用确认</returns>
    static Dictionary<ResType, Dictionary<string, string>> AssetLoadPathInInternalAssetBundleDict = 
        new Dictionary<ResType, Dictionary<string, string>>();
    /// <summary>
    /// Maps a ResType and name to a load path in three steps: build the standard path, look it up
    /// in a table derived from InnerPackageAssetBundleInfos, then cache the result.
    /// EraseInternalAssetBundleCache empties this cache and the lazily built table, so the next
    /// query rebuilds both from the latest scan.
    /// </summary>
    public static string GetAssetLoadPathInInternalAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }

        // 存在该字典
        if (AssetLoadPathInInternalAssetBundleDict.ContainsKey(assetResType))
        {
            var innerPackageAssetMainNameMapToAssetStandardPathDict = AssetLoadPathInInternalAssetBundleDict[assetResType];

            if (innerPackageAssetMainNameMapToAssetStandardPathDict.ContainsKey(assetMainName))
            {
                string cacheLoadPath = innerPackageAssetMainNameMapToAssetStandardPathDict[assetMainName];
                return cacheLoadPath;
            }
            else
            {
                // An empty string comes back when the standard path has no row in the lazy table,
                // and that empty answer is cached for this name.
                string assetStandPath = GetAssetStandardPathInInternalAssetBundle(assetResType, assetMainName, isAsyn, asynID);
                string loadPath2 = GetAssetLoadPathInInternalAssetBundleByAssetStandardPath(assetStandPath);
                innerPackageAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, loadPath2);
                return loadPath2;
            }
        }

        // The new inner dictionary is added only after both lookups succeed, so a failed lookup
        // leaves no empty per-type entry.
        var newInnerPackageAssetMainNameMapToAssetStandardPathDict = new Dictionary<string, string>();
        {
            string assetStandPath = GetAssetStandardPathInInternalAssetBundle(assetResType, assetMainName, isAsyn, asynID);
            string loadPath2 = GetAssetLoadPathInInternalAssetBundleByAssetStandardPath(assetStandPath);
            newInnerPackageAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, loadPath2);
            AssetLoadPathInInternalAssetBundleDict.Add(assetResType, newInnerPackageAssetMainNameMapToAssetStandardPathDict);
            return loadPath2;
        }
    }

    /// <summary>
    /// 获取资源位于游戏包外标准路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn      ">是否为异步模式</param>
    /// <param name="asynID      ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>? 资源位于游戏包外标准路径</returns>
    static Dictionary<ResType, Dictionary<string, string>> AssetStandardPathInInternalAssetBundleDict =
        new Dictionary<ResType, Dictionary<string, string>>();
    /// <summary>
    /// Per-name cache of the built standard path. EraseInternalAssetBundleCache does not touch it,
    /// because the value depends only on ResourceDefine.
    /// </summary>
    public static string GetAssetStandardPathInInternalAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID = 0)
    {
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }

        if (AssetStandardPathInInternalAssetBundleDict.ContainsKey(assetResType))
        {
            var InternalAssetBundleAssetMainNameMapToAssetStandardPathDict = AssetStandardPathInInternalAssetBundleDict[assetResType];

            if (InternalAssetBundleAssetMainNameMapToAssetStandardPathDict.ContainsKey(assetMainName))
            {
                string cacheStanderdPath = InternalAssetBundleAssetMainNameMapToAssetStandardPathDict[assetMainName];
                return cacheStanderdPath;
            }
            else
            {
                string standardPath2 = BuildAssetStandardPathInInternalAssetBundle(assetResType, assetMainName, isAsyn, asynID);
                InternalAssetBundleAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
                return standardPath2;
            }
        }

        var newInternalAssetBundleAssetMainNameMapToAssetStandardPathDict = new Dictionary<string, string>();
        {
            string standardPath2 = BuildAssetStandardPathInInternalAssetBundle(assetResType, assetMainName, isAsyn, asynID);
            newInternalAssetBundleAssetMainNameMapToAssetStandardPathDict.Add(assetMainName, standardPath2);
            AssetStandardPathInInternalAssetBundleDict.Add(assetResType, newInternalAssetBundleAssetMainNameMapToAssetStandardPathDict);
            return standardPath2;
        }
    }

    /// <summary>
    /// 构建资源位于游戏包外标准路径
    /// </summary>
    /// <param name="assetResType">资源类型</param>
    /// <param name="assetMainName">资源名</param>
    /// <param name="isAsyn      ">是否为异步模式</param>
    /// <param name="asynID      ">异步调用编号, 请参见CLoadQueue.NewAsyn</param>
    /// <returns>资源位于游戏包外标准路径</returns>
    static string BuildAssetStandardPathInInternalAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, uint asynID)
    {
        if (assetResType == ResType.T_UnkownType) { return string.Empty; }
        if (string.IsNullOrEmpty(assetMainName)) { return string.Empty; }

        // Same prefix-plus-name form as every other builder in this class.
        string result = ResourceDefine.InnerResourcePathInPackage[(int)assetResType] + assetMainName;

        return result;
    }
    static string GetAssetLoadPathInInternalAssetBundleByAssetStandardPath(string _AssetStandarPath)
    {
        if (string.IsNullOrEmpty(_AssetStandarPath)) { return string.Empty; }

        string fullPath = null;

        // Reading the property may trigger the lazy build below, which only includes bundles found
        // by the last SearchInternalAssetBundleFile.
        if (AssetStandardPathMapToAssetLoadPathInternalAssetBundleDict.TryGetValue(
                _AssetStandarPath, out fullPath))
        {
            return fullPath;
        }

        return string.Empty;
    }

    /// <summary>
    /// Key=AssetStandardPath, Key2=AssetInnerDirPath
    /// </summary>
    static Dictionary<string, string> mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict = null;
    static Dictionary<string, string> AssetStandardPathMapToAssetLoadPathInternalAssetBundleDict
    {
        get
        {
            // Built on the first read after a scan or an erase. If SearchInternalAssetBundleFile
            // has not filled InternalAssetBundleFullPathDict yet, every row is skipped and an
            // empty table is cached until the next erase.
            if (null == mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict)
            {
                mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict = new Dictionary<string, string>();

                // Rows are skipped when they have no entries, no bundle name, or a bundle that is
                // not present in the scanned folder, so only assets whose bundle file exists can
                // resolve.
                foreach (var dstInfos in InnerPackageAssetBundleInfos.InnerPackageResNameMap)
                {
                    if (null == dstInfos.AssetStandardPathToLoadPath)
                    {
                        continue;
                    }
                    if (dstInfos.AssetStandardPathToLoadPath.Length == 0)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(dstInfos.AssetBundleName))
                    {
                        continue;
                    }

                    string innerAssetBundlePath = QueryInternalAssetBundleFullPathByBundleMainName(dstInfos.AssetBundleName);
                    if (string.IsNullOrEmpty(innerAssetBundlePath))
                    {
                        continue;
                    }

                    foreach (string[] netOrAssetBundleNameStringElement in dstInfos.AssetStandardPathToLoadPath)
                    {
                        // Each row is a string array indexed by EDataRing values: the element at
                        // EPackage2Dir becomes the key and the element at EDir2AssetStandardPath
                        // the value. Add throws on a key already present from an earlier row.
                        mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict.Add(
                                 netOrAssetBundleNameStringElement[(int)EDataRing.EPackage2Dir],
                                 netOrAssetBundleNameStringElement[(int)EDataRing.EDir2AssetStandardPath]);
                    }
                }
            }
            return mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict;
        }
    }




    static string QueryInternalAssetBundleFullPathByAssetStandardPath(string AssetStandardPath, bool isAsyn, uint asynID)
    {
        return string.Empty;
    }
    static bool VerifyInternalAssetBundleContainAssetStardardPath(string AssetStandardPath)
    {
        return false;
    }

    /// <summary>
    /// Key=AssetStandardPath, Key2=AssetInnerDirPath
    /// </summary>
    static Dictionary<string, string> mAssetStandardPathMapToInternalAssetBundleFullPathDict = null;
    /// <summary>
    /// Built by the same filters as the load-path table, but it maps the same keys to the full path
    /// of the bundle file found on disk.
    /// </summary>
    static Dictionary<string, string> AssetStandardPathMapToInternalAssetBundleFullPathDict
    {
        get
        {
            if (null == mAssetStandardPathMapToInternalAssetBundleFullPathDict)
            {
                mAssetStandardPathMapToInternalAssetBundleFullPathDict = new Dictionary<string, string>();

                foreach (var dstInfos in InnerPackageAssetBundleInfos.InnerPackageResNameMap)
                {
                    if (null == dstInfos.AssetStandardPathToLoadPath)
                    {
                        continue;
                    }
                    if (dstInfos.AssetStandardPathToLoadPath.Length == 0)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(dstInfos.AssetBundleName))
                    {
                        continue;
                    }

                    string innerAssetBundlePath = QueryInternalAssetBundleFullPathByBundleMainName(dstInfos.AssetBundleName);
                    if (string.IsNullOrEmpty(innerAssetBundlePath))
                    {
                        continue;
                    }

                    foreach (string[] netOrAssetBundleNameStringElement in dstInfos.AssetStandardPathToLoadPath)
                    {
                        // Every row of one info shares a single bundle file path, so many keys map
                        // to one value. Add throws on a key repeated across rows.
                        mAssetStandardPathMapToInternalAssetBundleFullPathDict.Add(
                                 netOrAssetBundleNameStringElement[(int)EDataRing.EPackage2Dir], 
                                 innerAssetBundlePath);
                    }
                }
            }
            return mAssetStandardPathMapToInternalAssetBundleFullPathDict;
        }
    }

    /// <summary>
    /// 清空AssetBundle文件的缓存
    /// </summary>
    static void EraseInternalAssetBundleCache()
    {
        // Clears the answer caches and the scanned file list. The two lazy tables are set back to
        // null so their getters rebuild them from the next scan.
        AssetIsInInternalAssetBundleFlagDict.Clear();
        AssetTypeAssetMainNameMapToInternalAssetBundleFullPathDict.Clear();
        InternalAssetBundleFullPathDict.Clear();

        AssetLoadPathInInternalAssetBundleDict.Clear();

        if (null != mAssetStandardPathMapToInternalAssetBundleFullPathDict)
        {
            mAssetStandardPathMapToInternalAssetBundleFullPathDict.Clear();
            // Setting the field to null, not just clearing it, is what makes the property getter
            // run its build loop again.
            mAssetStandardPathMapToInternalAssetBundleFullPathDict = null;
        }

        if (null != mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict)
        {
            mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict.Clear();
            mAssetStandardPathMapToAssetLoadPathInternalAssetBundleDict = null;
        }
    }

    static string QueryInternalAssetBundleFullPathByBundleMainName(string _InternalAssetBundleMainName)
    {
        // Looks the name up in the short-name table from the last internal scan. An unknown or
        // empty name yields an empty string.
        if (string.IsNullOrEmpty(_InternalAssetBundleMainName)) { return string.Empty; }
        string _InternalAssetBundleFullPath = string.Empty;
        if (InternalAssetBundleFullPathDict.TryGetValue(_InternalAssetBundleMainName, out _InternalAssetBundleFullPath))
        {
            return _InternalAssetBundleFullPath;
        }

        return string.Empty;
    }

    /// <summary>
    /// 搜索AssetBundle文件
    /// </summary>
    static Dictionary<string, string> InternalAssetBundleFullPathDict = new Dictionary<string, string>();
    public static void SearchInternalAssetBundleFile()
    {
        // Erasing first discards both lazy tables. The next load-path query then rebuilds them
        // against the fresh file list instead of reusing ones built before this scan.
        EraseInternalAssetBundleCache();

        if (string.IsNullOrEmpty(InternalAssetBundleFullPath))
        {
            return;
        }

        // Unlike the outside and extension scans, no bundle is opened here. Asset membership comes
        // from InnerPackageAssetBundleInfos, and the scan only records which bundle files exist.
        ListAssetBundleFiles(new DirectoryInfo(InternalAssetBundleFullPath), ref InternalAssetBundleFullPathDict);
    }

#endregion

#region 辅助方法

    /// <summary>
    /// 将资源的简单标准路径转换为原生完整路径
    /// </summary>
    /// <param name="_AssetStandardPath">资源标准路径  强制为首字母小写</param>
    /// <returns>资源的原生完整路径</returns>
    static Dictionary<string, string> AssetStandardPathMapToAssetInnerBundlePathDict = null;
    /// <summary>
    /// Resolves a standard path to the form used inside bundles. A lazily built table from
    /// AssetPathMapTable is tried first, and the lower-cased input is the fallback. Each fallback
    /// is stored in the same table, so the table grows by one entry per distinct unlisted path.
    /// </summary>
    public static string CovertAssetStandardPathToAssetInnerBundlePath(string _AssetStandardPath)
    {
        if (string.IsNullOrEmpty(_AssetStandardPath)) { return string.Empty; }

        // Built once on first use and never reset, so AssetPathMapTable is read only on the first
        // call.
        if (null == AssetStandardPathMapToAssetInnerBundlePathDict)
        {
            AssetStandardPathMapToAssetInnerBundlePathDict = new Dictionary<string, string>();
            if (AssetPathMapTable.StandardAssetPath.Length > 0)
            {
                for (int i = 0; i < AssetPathMapTable.StandardAssetPath.Length; i++)
                {
                    string _SingleStandardPath = AssetPathMapTable.StandardAssetPath[i];
                    // The two arrays are read in parallel by index. AssetBundleAssetPath must be
                    // at least as long as StandardAssetPath, or indexing throws during the build.
                    string _SingleAssetDirInnerBundlePath = AssetPathMapTable.AssetBundleAssetPath[i];
                    if (string.IsNullOrEmpty(_SingleStandardPath) || string.IsNullOrEmpty(_SingleAssetDirInnerBundlePath)) { continue; }
                    // The first pairing for a standard path wins; later duplicates in the table
                    // are ignored.
                    if (AssetStandardPathMapToAssetInnerBundlePathDict.ContainsKey(_SingleStandardPath)) { continue; }
                    AssetStandardPathMapToAssetInnerBundlePathDict.Add(_SingleStandardPath, _SingleAssetDirInnerBundlePath);
                }
            }
        }

        string duplicateBundlePath = null;
        if (AssetStandardPathMapToAssetInnerBundlePathDict.TryGetValue(_AssetStandardPath, out duplicateBundlePath))
        {
            return duplicateBundlePath;
        }

        // 计算
        duplicateBundlePath = _AssetStandardPath.ToLower();
        // For example, "Prefab/Hero/Knight" not in the table becomes "prefab/hero/knight", stored
        // under the original mixed-case key so the next call hits directly.
        AssetStandardPathMapToAssetInnerBundlePathDict.Add(_AssetStandardPath, duplicateBundlePath);
        return duplicateBundlePath;
    }

    /// <summary>
    /// 列出某个根目录下所有的AssetBundle文件
    /// </summary>
    static void ListAssetBundleFiles(FileSystemInfo info, ref Dictionary<string, string> _Dict)
    {
        // Walks a folder tree depth-first and adds every file with the bundle extension as short
        // name → full path with forward slashes. A missing folder or a null dictionary adds
        // nothing.
        if (!info.Exists)
        {
            return;
        }

        if (null == _Dict)
        {
            return;
        }

        // Only directories are walked; a FileInfo passed in directly is ignored.
        DirectoryInfo dir = info as DirectoryInfo;
        if (null == dir)
        {
            return;
        }

        // Entries of each level are handled in the order GetFileSystemInfos returns them, which
        // decides which file wins when two share a short name.
        FileSystemInfo[] files = dir.GetFileSystemInfos();

        for (int i = 0; i < files.Length; i++)
        {
            FileInfo file = files[i] as FileInfo;
            if (null != file)
            {
                // Extension includes the leading dot and keeps its case, and == compares
                // ordinally. With a constant of ".ab", "hero.ab" matches but "hero.AB" does not.
                if (file.Extension == ResourceDefine.AssetBundleFileExt)
                {
                    // Removes the extension from the bare file name: "hero.ab" gives key "hero".
                    // The folder is not part of the key, so files in different subfolders can
                    // collide.
                    string shortName = file.Name.Substring(0, file.Name.Length - file.Extension.Length).Replace("\\", "/");
                    string fullPath = file.FullName.Replace("\\", "/");
                    // On a repeated short name, the first file met keeps the entry and later ones
                    // are dropped silently.
                    if (!_Dict.ContainsKey(shortName))
                    {
                        _Dict.Add(shortName, fullPath);
                    }
                }
            }
            else
            {
                DirectoryInfo dir2 = files[i] as DirectoryInfo;
                if (null != dir2)
                {
                    // Recurses into the subfolder with the same dictionary, so the whole tree is
                    // collected into one flat table.
                    ListAssetBundleFiles(files[i], ref _Dict);
                }
            }
        }
    }
#endregion

#region 模型文件类型特殊映射

    /// <summary>
    /// 展示模型的特殊后缀名
    /// </summary>
    static Dictionary<string, string> mShowModelMainNameMappingDict = new Dictionary<string, string>();
    public static string QueryShowModelMainName(string _mainName)
    {
        // Appends a fixed suffix and caches the result: "Knight" becomes "Knight_ShowModel". An
        // empty name returns empty and is not cached.
        if (string.IsNullOrEmpty(_mainName)) { return string.Empty; }
        // 搜索缓存
        if (mShowModelMainNameMappingDict.ContainsKey(_mainName))
        {
            return mShowModelMainNameMappingDict[_mainName];
        }

        // 缓存
        string newMainName = _mainName + "_ShowModel";
        // The cache only saves the concatenation; the same name always maps to the same string.
        mShowModelMainNameMappingDict.Add(_mainName, newMainName);

        return newMainName;
    }

    /// <summary>
    /// 主城人物模型的后缀名
    /// </summary>
    static Dictionary<string, string> mCityNPCModelMainNameMappingDict = new Dictionary<string, string>();
    public static string QueryCityNPCModelMainName(string _mainName)
    {
        // Same pattern with the "_CityNPCModel" suffix: "Knight" becomes "Knight_CityNPCModel".
        if (string.IsNullOrEmpty(_mainName)) { return string.Empty; }
        // 搜索缓存
        if (mCityNPCModelMainNameMappingDict.ContainsKey(_mainName))
        {
            return mCityNPCModelMainNameMappingDict[_mainName];
        }

        // 缓存
        string newMainName = _mainName + "_CityNPCModel";
        mCityNPCModelMainNameMappingDict.Add(_mainName, newMainName);

        return newMainName;
    }

    /// <summary>
    /// 过场动画模型后缀名
    /// 自建后缀名是为了动态切换替换模型
    /// </summary>
    static Dictionary<string, string> mMovieModelMainNameMappingDict = new Dictionary<string, string>();
    public static string QueryMovieModelMainName(string _mainName)
    {
        // Same pattern with the "_MovieModel" suffix: "Knight" becomes "Knight_MovieModel".
        if (string.IsNullOrEmpty(_mainName)) { return string.Empty; }
        // 搜索缓存
        if (mMovieModelMainNameMappingDict.ContainsKey(_mainName))
        {
            return mMovieModelMainNameMappingDict[_mainName];
        }

        // 缓存
        string newMainName = _mainName + "_MovieModel";
        mMovieModelMainNameMappingDict.Add(_mainName, newMainName);

        return newMainName;
    }

    /// <summary>
    /// 坐骑模型后缀名
    /// 自建后缀名是为了动态切换替换模型
    /// </summary>
    static Dictionary<string, string> mMountModelMainNameMappingDict = new Dictionary<string, string>();
    public static string QueryMountModelMainName(string _mainName)
    {
        // Same pattern with the "_MountModel" suffix: "Horse" becomes "Horse_MountModel".
        if (string.IsNullOrEmpty(_mainName)) { return string.Empty; }
        // 搜索缓存
        if (mMountModelMainNameMappingDict.ContainsKey(_mainName))
        {
            return mMountModelMainNameMappingDict[_mainName];
        }

        //缓存
        string newMainName = _mainName + "_MountModel";
        mMountModelMainNameMappingDict.Add(_mainName, newMainName);

        return newMainName;
    }

    /// <summary>
    /// 骑士系统人物后缀名
    /// </summary>
    static Dictionary<string, string> mRiderModelMainNameMappingDict = new Dictionary<string, string>();
    public static string QueryRiderModelMainName(string _mainName)
    {
        // Same pattern with the "_RiderModel" suffix: "Knight" becomes "Knight_RiderModel".
        if (string.IsNullOrEmpty(_mainName)) { return string.Empty; }
        // 搜索缓存
        if (mRiderModelMainNameMappingDict.ContainsKey(_mainName))
        {
            return mRiderModelMainNameMappingDict[_mainName];
        }

        // 缓存
        string newMainName = _mainName + "_RiderModel";
        mRiderModelMainNameMappingDict.Add(_mainName, newMainName);

        return newMainName;
    }

#endregion

#region 翅膀资源加载逻辑

    /// <summary>
    /// 翅膀模型后缀名
    /// </summary>
    static Dictionary<string, Dictionary<JewelryWingSizeIndicator, string>> mJewelryWingModelMainNameMappingDict = new Dictionary<string, Dictionary<JewelryWingSizeIndicator, string>>();
    public static string QueryJewelryWingModelMainName(string _mainName, JewelryWingSizeIndicator _size)
    {
        // Returns the name unchanged, or empty for an empty name; the size argument does not
        // affect the result.
        if (string.IsNullOrEmpty(_mainName)) { return string.Empty; }
        return _mainName;
    }

    /// <summary>
    /// 默认挂点断层挂载的孩子缺省命
    /// </summary>
    public static readonly string AttachedJewelryWingName = "_@#@AttachedJewelryWing@#@_";

    /// <summary>
    /// 挂载翅膀
    /// </summary>
    /// <param name="_HeroRoot"></param>
    /// <param name="_WingMainName"></param>
    /// <returns></returns>
    public static ParticleScaleComp HostAttachJewelryWing(GameObject _HeroRoot, uint _HeroTemplate, string _WingMainName)
    {
        // The checks run in order: root, character template, wing name, the root's config
        // component, then local availability of the wing resource. Any failure logs and returns
        // null before the hierarchy is touched. After that, old wings are removed, the new one is
        // loaded and parented, and the particle-scale component on the attach point is returned.
        if (null == _HeroRoot)
        {
            HayUtil.Debug.LogError("[ Hero Root Null ]");
            return null;
        }

        // The template id must be accepted by cCharacterManager; the root object itself is not
        // compared with it.
        if (!cCharacterManager.Instance.ValidTemplate(_HeroTemplate))
        {
            HayUtil.Debug.LogError("[ Hero Template 无效 ]"+
                                   "[Hero: " + _HeroRoot.name + " ]" +
                                   "[Hero Template: " + _HeroTemplate + " ]");
            return null;
        }

        if (string.IsNullOrEmpty(_WingMainName))
        {
            HayUtil.Debug.LogError("[ Wing名称无效 ]" +
                                   "[Hero: " + _HeroRoot.name + " ]" +
                                   "[Hero Template: " + _HeroTemplate + " ]");
            return null;
        }

        // WingLink comes from this component, so a root without it cannot receive a wing even
        // though the root transform could serve as a fallback.
        CharacterConfigDataDesc _HeroComponentCDD = _HeroRoot.GetComponent<CharacterConfigDataDesc>();
        if (null == _HeroComponentCDD)
        {
            HayUtil.Debug.LogError("[ Hero 缺少组件描述配置数据 ]" +
                                   "[Hero: " + _HeroRoot.name + " ]" +
                                   "[Hero Template: " + _HeroTemplate + " ]" + 
                                   "[Wing: " + _WingMainName + " ]");
            return null;
        }

        // 计算翅膀模型应使用的尺寸
        string matchedWingMainName = _WingMainName;
        if (string.IsNullOrEmpty(matchedWingMainName))
        {
            HayUtil.Debug.LogError("[ Wing资源对应尺寸无法匹配 ]" +
                                   "[Hero: " + _HeroRoot.name + " ]" +
                                   "[Hero Template: " + _HeroTemplate + " ]" +
                                   "[Wing: " + _WingMainName + " ]");
            return null;
        }

        // 检查Wing资源可用性
        if (!LocalValidResourceDescSerialization.VerifyLocalRes(matchedWingMainName, ResType.T_JewelryItem))
        {
            HayUtil.Debug.LogError("[ Wing资源不存在 ]" +
                                   "[Hero: " + _HeroRoot.name + " ]" +
                                   "[Hero Template: " + _HeroTemplate + " ]" +
                                   "[Wing: " + _WingMainName + " ]" +
                                   "[Matched Wing: " + matchedWingMainName + " ]");
            return null;
        }

        // 悬挂翅膀
        Transform wingLink = _HeroComponentCDD.WingLink;
        // A config with no WingLink makes the wing hang directly under the root.
        if (null == wingLink)
        {
            wingLink = _HeroRoot.transform;
        }

        // 去掉已经存在的翅膀
        if (wingLink.childCount > 0)
        {
            // Matching children are collected first and detached afterwards. Detaching inside the
            // index loop would shift the remaining children and skip some of them.
            List<GameObject> removedWingList = new List<GameObject>();
            for (int i = 0; i < wingLink.childCount; ++i )
            {
                var dstChildObj = wingLink.GetChild(i).gameObject;
                if (dstChildObj.name == ResourceModuleAux.AttachedJewelryWingName)
                {
                    removedWingList.Add(dstChildObj);
                }
            }
            if (removedWingList.Count > 0)
            {
                foreach (var dstT in removedWingList)
                {
                    // Destroy takes effect only later in the frame, so the child is detached
                    // first. Otherwise it would still count as a child under the reserved name
                    // while the new wing is added.
                    dstT.transform.parent = null;
                    GameObject.Destroy(dstT);
                }
            }
        }

        // Loaded only after the old wings are gone. If loading fails, the character is left with
        // no wing at all.
        var wingInstance = ResourceMoudle.LoadGameObject(matchedWingMainName, ResType.T_JewelryItem);

        // The single-pass loop lets a failed load break out to the shared return below instead of
        // returning early.
        do 
        { 
            if (null == wingInstance)
            {
                HayUtil.Debug.LogError("[ Wing加载失败 ]" + 
                                       "[Hero: " + _HeroRoot.name + " ]" + 
                                       "[Hero Template: " + _HeroTemplate + " ]" + 
                                       "[Wing: " + _WingMainName + " ]" +
                                       "[Matched Wing: " + matchedWingMainName + " ]");
                break;
            }

            // The attach point's scale is reset, so any scale on WingLink from earlier is
            // discarded before the wing is parented.
            wingLink.localScale    = Vector3.one;

            // The reserved name is how both attach and take-off later find this wing among the
            // attach point's children.
            wingInstance.name      = ResourceModuleAux.AttachedJewelryWingName;
            wingInstance.transform.parent = wingLink;
            // An inactive attach point is switched on; otherwise the newly parented wing would
            // stay hidden.
            if (!wingLink.gameObject.activeSelf)
            {
                wingLink.gameObject.SetActive(true);
            }

            wingInstance.transform.localPosition = Vector3.zero;
            wingInstance.transform.localRotation = Quaternion.identity;
            if (!wingInstance.activeSelf)
            {
                wingInstance.SetActive(true);
            }

            // NGUITools.SetLayer applies the layer to the wing and all its children so the whole
            // model renders on the UI layer.
            NGUITools.SetLayer(wingInstance, LayerMask.NameToLayer("NGUILayer"));

        } while (false);

        // Reached even when the load failed. The attach point still gets, and returns, a
        // ParticleScaleComp, so a non-null return does not mean a wing is attached.
        ParticleScaleComp parScalePicker = wingLink.gameObject.GetComponent<ParticleScaleComp>();
        if (null == parScalePicker)
        {
            parScalePicker = wingLink.gameObject.AddComponent<ParticleScaleComp>();
        }

        return parScalePicker;
    }

    /// <summary>
    /// 卸载翅膀
    /// </summary>
    /// <param name="_HeroRoot"></param>
    /// <param name="_Wing"></param>
    public static void HostTakeOffJewelryWing(GameObject _HeroRoot, GameObject _Wing)
    {
        // Removes one given wing object. The root is only checked for null, and the wing is
        // detached and destroyed whatever its parent is.
        if (null == _HeroRoot)
        {
            HayUtil.Debug.LogError("[ Hero Root Null ]");
            return;
        }

        if (null == _Wing)
        {
            HayUtil.Debug.LogError("[ Wing Object Null ]");
            return;
        }

        // Detaching before the deferred Destroy removes the object from its parent's children at
        // once.
        _Wing.transform.parent = null;
        GameObject.Destroy(_Wing);
    }

    /// <summary>
    /// 卸载翅膀
    /// </summary>
    /// <param name="_HeroRoot"></param>
    public static void HostTakeOffJewelryWing(GameObject _HeroRoot)
    {
        // Removes every child under the attach point that carries the reserved wing name, using
        // the same WingLink fallback to the root transform as attaching.
        if (null == _HeroRoot)
        {
            HayUtil.Debug.LogError("[ Hero Root Null ]");
            return;
        }

        CharacterConfigDataDesc _HeroComponentCDD = _HeroRoot.GetComponent<CharacterConfigDataDesc>();
        if (null == _HeroComponentCDD)
        {
            HayUtil.Debug.LogError("[ Hero 缺少组件描述配置数据 ]" + "[Hero: " + _HeroRoot.name + " ]");
            return;
        }

        // 卸载翅膀
        Transform wingLink = _HeroComponentCDD.WingLink;
        // Must match the attach fallback, or wings hung on the root would not be found.
        if (null == wingLink)
        {
            wingLink = _HeroRoot.transform;
        }

        // 去掉已经存在的翅膀
        if (wingLink.childCount > 0)
        {
            // Collected before detaching, so changing the child list does not shift the indices
            // still being walked.
            List<GameObject> removedWingList = new List<GameObject>();
            for (int i = 0; i < wingLink.childCount; ++i)
            {
                var dstChildObj = wingLink.GetChild(i).gameObject;
                if (dstChildObj.name == ResourceModuleAux.AttachedJewelryWingName)
                {
                    removedWingList.Add(dstChildObj);
                }
            }
            if (removedWingList.Count > 0)
            {
                foreach (var dstT in removedWingList)
                {
                    // Detached now because Destroy is deferred to later in the frame; afterwards
                    // the attach point holds no child with the wing name.
                    dstT.transform.parent = null;
                    GameObject.Destroy(dstT);
                }
            }
        }
    }

#endregion
}
