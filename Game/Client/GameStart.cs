/*
 * Bootstrap behaviour that runs once at scene start. Awake sets global flags and hands the
 * inspector damage-display array to DamageDisplayHelper. Start picks the server group list address
 * from publish settings, caps the screen width and configures logging. It then initialises the SDK
 * and resource check, creates the GameApplication singleton and destroys its own game object, so
 * nothing on this object outlives Start.
 */
namespace Client
{
    using HayUtil;
    using System;
    using UnityEngine;

    public class GameStart : MonoBehaviour
    {
        public static bool GameIsStarted = false;
        [Header("启用内网后台列表功能")]
        public bool IsTestInReal;
        /// <summary>
        /// Shared by reference with DamageDisplayHelper in Awake, so that helper sees this same
        /// 32-entry array.
        /// </summary>
        public bool[] DamageUIEffectDisplayConfig = new bool[0x20];

        private void Awake()
        {
            cCharacterManager.SuspendRefreshLocalPlayerAvatar = true;
            GameIsStarted = true;
            DamageDisplayHelper.DamageUIEffectDisplayConfig = this.DamageUIEffectDisplayConfig;
        }

        public static bool EnableNewUserGuide
        {
            get
            {
                return PublishVersion.EnableNewUserGuide;
            }
        }

        public static bool EnablePassBattle
        {
            get
            {
                return PublishVersion.EnablePassBattle;
            }
        }

        /// <summary>
        /// Scales the resolution down to a width of 1920, keeping the aspect ratio, but only when
        /// the screen is wider. For example, a 2560x1440 screen gives scale 0.75 and a full-screen
        /// 1920x1080 resolution. Returns whether the resolution changed.
        /// </summary>
        private bool ResizeScreen()
        {
            int width = 0x780;
            float scale = ((float) width) / ((float) Screen.width);
            if (Screen.width > width)
            {
                int height = (int) (Screen.height * scale);
                Screen.SetResolution(width, height, true);
                UnityEngine.Debug.Log("New Resultion " + width + " " + height);
                return true;
            }
            return false;
        }

        private void Start()
        {
            // The group list address is overridden only when restricted to external servers;
            // otherwise the address DynUrlParser already holds is kept.
            if (PublishVersion.OnlyDisplayOutNetServer)
            {
                if (PublishVersion.IsOfficialVersion)
                {
                    DynUrlParser.instance.httpGroupIniAddress = "http://203.0.113.10:8093/v6/group.xml";
                }
                else
                {
                    DynUrlParser.instance.httpGroupIniAddress = "http://203.0.113.10:8900/v6/group.xml";
                }
            }
            UnityEngine.Debug.Log("Start,httpGroupIniAddress:" + DynUrlParser.instance.httpGroupIniAddress + " IsOfficialVersion:" + PublishVersion.IsOfficialVersion + " OnlyDisplayOutNetServer:" + PublishVersion.OnlyDisplayOutNetServer);
            this.ResizeScreen();
            HayUtil.Debug.GlobalEnableLog = true;
            HayUtil.Debug.EnableError = true;
            HayUtil.Debug.EnableLog = false;
            HayUtil.Debug.EnableWarning = false;
            // Exception reports from BuglyAgent are forwarded to the local system log only when
            // that log is enabled.
            if (SystemLogModule.EnableLocalSystemLog)
            {
                SystemLogModule.StartLocalSysLogModule();
                BuglyAgent.SystemLogEvent += new BuglyAgent.SystemLogCallbackDelegate(SystemLogModule.ReportException);
            }
            if (ClentRPCLogModule.EnableLocalRPCLog)
            {
                ClentRPCLogModule.StartClentRPCLogModule();
                ViDebuger.LogLevel = ViLogLevel.Note;
                ViDebuger.RPCNoteLog = new ViDebuger.OnPrintStringCallback(ClentRPCLogModule.ReportLog);
            }
            SdkManagerNew.Instance.InitInUnity();
            cGameChiefDispatcher.Instance.PreResCheck();
            // The application is created last, after logging, SDK and resource checks are set up,
            // and this bootstrap object is removed right after.
            GameApplication.Instance = new GameApplication();
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
