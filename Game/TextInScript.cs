/*
 * Holds fixed Chinese messages for game startup, server-list sync, version checks and resource
 * downloads as static read-only strings, read without an instance.
 */
using UnityEngine;

public class TextInScript
{
    public static readonly string ResLoad = "載入遊戲模組";
    public static readonly string Downloading = "下載資源中...";
    public static readonly string LoadGroupXML = "獲取總表...";
    /// <summary>
    /// This and GetCheckVersionResultFail blame a poor network and ask the player to retry.
    /// </summary>
    public static readonly string GetVersionFail = "網路不佳導致版本資訊獲取失敗，英雄再試試？";
    public static readonly string LoadVerCheckXML = "檢查版本與資源...";
    public static readonly string GetCheckVersionResultFail = "網路不佳導致獲取配置失敗，英雄再試試？";
    public static readonly string SystemStart = "正在啟動遊戲，請稍後！";
    public static readonly string SyncServerInfo = "正在同步服務清單，請稍後！";
    public static readonly string BeginResCheckAndUpdate = "開啟資源更新模組！";
    public static readonly string CheckAndUpdate = "正在检查更新";
    public static readonly string SystemStarting = "啟動系統模組";

}
