// Stand-in for the Unity engine: Application (paths under the data root EngineHost.Init sets, platform, log events).
using System;
using System.IO;

namespace UnityEngine
{
    public static partial class Application
    {
        internal static string s_persistentDataPath = "", s_streamingAssetsPath = "", s_dataPath = "", s_temporaryCachePath = "";

        public static string persistentDataPath => s_persistentDataPath;
        public static string streamingAssetsPath => s_streamingAssetsPath;
        public static string dataPath => s_dataPath;
        public static string temporaryCachePath => s_temporaryCachePath;

        // The stand-in reports a Windows player: not the editor, no Android or iOS device behind the SDK
        // bridges, and the game's desktop branches read their files from dataPath/StreamingAssets (as
        // streamingAssetsPath is on that player).
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static string bundleIdentifier => "com.game.client";
        public static int targetFrameRate { get; set; } = -1;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            TextWriter w = type == LogType.Log || type == LogType.Warning ? Console.Out : Console.Error;
            w.WriteLine(type == LogType.Log ? condition : type + ": " + condition);
            if (type == LogType.Exception) w.WriteLine(stackTrace);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        public static void Quit()
        {
            EngineHost.s_quitRequested = true;
        }

        public static void OpenURL(string url) { }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsPlayer = 2,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }
}
