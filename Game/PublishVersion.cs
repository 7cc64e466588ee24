/*
 * Holds build-time settings and version identification as static fields. These include switches
 * for log export, log upload, extension package handling, debug displays and game features, along
 * with product name, publish stamps, version numbers, source control revisions and a bundle key.
 * Every field except IsOfficialVersion and OnlyDisplayOutNetServer is readonly, so only those two
 * can be changed while the game runs.
 */
using HutongGames.PlayMaker;
using System.IO;
using UnityEngine;

public class PublishVersion
{
    // 是否为官方异地服务器(网络服务器)测试版
    public static bool IsOfficialVersion = true;
    /// <summary>
    /// Mutable like IsOfficialVersion; the value here is only its starting value.
    /// </summary>
    public static bool OnlyDisplayOutNetServer = true;

    // 游戏产品名称
    public static readonly string ProductName = "星界歷險";

    // 是否强制输入系统日志信息至本地日志文件中
    public static readonly bool FroceExportSystemLogToLocalFile = true;

    // 是否强制输入RPC日志信息至本地日志文件中
    public static readonly bool FroceExportRPCLogToLocalFile = false;

    // 是否可以执行遇到异常时尝试上传本地日志文件操作
    public static readonly bool EnableUploadLocalSystemLogFileAction = true;

    // 如果正式游戏中，选取的是资源压缩状态，且需要对游戏功能做优先压缩时，可以开启这里的选项
    // 注意：开启这里的选项后，目标游戏程序运行时，不再进行管理扩展包资源的动作
    public static readonly bool DisableExtensionPackageMode = true;

    // 游戏发布日期
    public static readonly string PackagePublishDate = "日期:2017年05月25日 时间:21时26分";
    // 游戏发布类型
    public static readonly string PackagePublishCate = "Beta";
    // 版本主要信息
    public static readonly string VersionMessage = "3.0.0.39879039608";

    // Bugly使用的特殊版本信息
    public static readonly string BuglyVersion = "_[05.25-21.26.07]";
    public static readonly bool ForceBuglySendTestMessage = true;
    public static readonly string ForceBuglySendTestMessageSettingKey = "__BuglySendTestMessagePreKey_[3.0.0.39879039608][05.25.21.26.07]__";

    // 显示当前版本的一些辅助开关
    public static readonly bool DisplayVersionInfo = false;
    /// <summary>
    /// Like DisplayVersionInfo, fixed at build time since it is readonly.
    /// </summary>
    public static readonly bool ShowLevelDebugWnd = false;

    // 目标平台的SDK信息
    public static readonly string SDKPluginInfo = "_ANDROID_" + "HONGKONG" + "_";

    // 版本信息号码

    public static readonly int Version_Main = 3;
    /// <summary>
    /// VersionMessage spells out these numbers in dotted form: its first three parts match
    /// Version_Main, Version_Aux and Version_WeekVer and its last matches Version_Diff, with
    /// Version_SubFix not included. Nothing links them, so edits must keep both in step.
    /// </summary>
    public static readonly int Version_Aux = 0;

    public static readonly int Version_WeekVer = 0;

    public static readonly int Version_SubFix = 0;

    /// <summary>
    /// Stored as ulong because 39879039608 exceeds both int.MaxValue (2147483647) and uint.MaxValue
    /// (4294967295).
    /// </summary>
    public static readonly ulong Version_Diff = 39879039608ul;

    // 代码主干
    public static readonly int SVN_Client = 39879;
    // 资源主干
    public static readonly int SVN_Data = 39608;

    // 功能开关
    public static readonly bool EnablePassBattle = false;
    /// <summary>
    /// Readonly and false here, so any code gated on it stays off unless the build is changed.
    /// </summary>
    public static readonly bool IsDebugBuild = false;//是否是debug平台编译
    
    public static readonly string InnerPackageAssetBundleKey = "_[39879_5252126]";

    // 启动加载新手引导资源
    public static readonly bool EnableNewUserGuide = true;

    // 客户端程序SVN版本信息
     public static readonly string SvnInfo_Client = " \nPath: .\r\nWorking Copy Root Path: E:\\dazhuzai2.0\\branch\\GangTai\\Program\r\nURL: svn://svn.example/dazhuzai2.0/GangTai/Client/Assets\r\nRelative URL: ^/GangTai/Client/Assets\r\nRepository Root: svn://svn.example/dazhuzai2.0\r\nRepository UUID: a7b3a2da-fbb0-4670-90da-8d67e19a9f7c\r\nRevision: 39879\r\nNode Kind: directory\r\nSchedule: normal\r\nLast Changed Author: dev_a\r\nLast Changed Rev: 39879\r\nLast Changed Date: 2017-05-25 10:16:46 +0800 (周四, 25 5月 2017)\r\n\r\n";

    // 资源数据文件的SVN版本记录


      public static readonly string SvnInfo_DataVIS = " \nPath: .\r\nWorking Copy Root Path: E:\\dazhuzai2.0\\branch\\GangTai\\Program\r\nURL: svn://svn.example/dazhuzai2.0/GangTai/Binaries/Data\r\nRelative URL: ^/GangTai/Binaries/Data\r\nRepository Root: svn://svn.example/dazhuzai2.0\r\nRepository UUID: a7b3a2da-fbb0-4670-90da-8d67e19a9f7c\r\nRevision: 39799\r\nNode Kind: directory\r\nSchedule: normal\r\nLast Changed Author: dev_b\r\nLast Changed Rev: 39608\r\nLast Changed Date: 2017-05-18 18:27:30 +0800 (周四, 18 5月 2017)\r\n\r\n";
      /// <summary>
      /// Like the other revision strings, this is a plain string with escaped line breaks; nothing
      /// in this class reads or parses it.
      /// </summary>
      public static readonly string SvnInfo_DataVIB = " \nPath: .\r\nWorking Copy Root Path: E:\\dazhuzai2.0\\branch\\GangTai\\Program\r\nURL: svn://svn.example/dazhuzai2.0/GangTai/Binaries/Data/BinaryStream\r\nRelative URL: ^/GangTai/Binaries/Data/BinaryStream\r\nRepository Root: svn://svn.example/dazhuzai2.0\r\nRepository UUID: a7b3a2da-fbb0-4670-90da-8d67e19a9f7c\r\nRevision: 39799\r\nNode Kind: directory\r\nSchedule: normal\r\nLast Changed Author: dev_c\r\nLast Changed Rev: 39583\r\nLast Changed Date: 2017-05-18 14:12:44 +0800 (周四, 18 5月 2017)\r\n\r\n";
}
