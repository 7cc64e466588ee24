using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The start path against the game-server stand-in's HTTP part, started in-process on a free
    // port (its files copied with the code's port 8093 replaced by that port; the code's fixed host is
    // mapped to 127.0.0.1).
    [Collection("Engine")]
    public class StartTests : IDisposable
    {
        readonly GameServer.HttpPart mHttp;
        readonly string mWww;
        readonly int mPort;

        public StartTests()
        {
            EngineHost.Reset();
            string root = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
            EngineHost.Init(root);
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // the HTTP part can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            mPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            mWww = Path.Combine(root, "www");
            string served = Path.Combine(AppContext.BaseDirectory, "www");
            foreach (string file in Directory.GetFiles(served, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(mWww, Path.GetRelativePath(served, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Served files name the port as :8093/, so each copy gets the picked port instead
                // and the links inside them stay reachable.
                File.WriteAllText(target, File.ReadAllText(file).Replace(":8093/", ":" + mPort + "/"));
            }
            mHttp = new GameServer.HttpPart(mWww, mPort);
            mHttp.Start();
            // Both the bare host and host:8093 are mapped, covering URLs with and without the
            // port.
            WWW.HostMap["203.0.113.10"] = "127.0.0.1";
            WWW.HostMap["203.0.113.10:8093"] = "127.0.0.1:" + mPort;
        }

        public void Dispose()
        {
            ForgetGameStart();
            mHttp.Stop();
            WWW.HostMap.Remove("203.0.113.10");
            WWW.HostMap.Remove("203.0.113.10:8093");
            EngineHost.Reset();
        }

        static void RunUntil(Func<bool> done)
        {
            // At most 500 frames with 10 ms sleeps, about five seconds plus frame time, before the
            // final assert fails the test.
            for (int i = 0; i < 500 && !done(); i++)
            {
                EngineHost.RunFrame();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        // The start leaves the game's statics filled (the window registry and manager tables, the audio
        // clips' readiness, the application, the dispatcher and its states); they are emptied so that the
        // next test starts the game afresh.
        static void ForgetGameStart()
        {
            NguiTests.ForgetGameUi();
            AudioClipManager.AudioClipManagerIsWaitReady = true;
            GameApplication.Instance = null;
            // The dispatcher's singleton and its three state fields are private statics, so they
            // are reset by reflection, the states back to NOTREADY.
            typeof(cGameChiefDispatcher).GetField("_mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            foreach (string name in new[] { "mCurrentUsedState", "mNextMainState", "mNextState" })
                typeof(cGameChiefDispatcher).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, cGameChiefDispatcher.MainState.NOTREADY);
        }

        static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Overwrite is on, so copying into a folder that already holds files replaces
                // them.
                File.Copy(file, target, true);
            }
        }

        // The start scene as the Launcher builds it: GameStart runs the dispatcher through the group,
        // version and resource checks against the stand-in server, system init and the login state,
        // whose LoginEnter opens the login window naming the server from the served server list.
        [Fact]
        public void GameStartRunsTheDispatcherToTheLoginWindow()
        {
            // The files the start path reads are copied into the engine's streaming assets and
            // Resources folders before GameStart is added.
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), Application.streamingAssetsPath);
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "Resources"), Path.Combine(Application.dataPath, "Resources"));
            new GameObject("GameStart").AddComponent<Client.GameStart>();
            // Waits until the dispatcher has walked every earlier state and reached LOGINSTATE.
            RunUntil(() => cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.LOGINSTATE);
            Assert.True(AllWndInstance.Instance.LoginWndInstance.IsOpen());
            Transform login = GameObject.Find("UI Root").transform.Find("UICamera/Anchor/P_LoginWnd/LoginWnd");
            Assert.Equal("Local Server", login.Find("ServerListButton/Label").GetComponent<UILabel>().text);
            Assert.True(login.Find("StartGameButton").gameObject.activeInHierarchy);
        }

        // A version check the server fails (its version file gone) is reported in a one-button box, whose
        // Sure starts the group check again; the version check that follows runs again and reports again.
        [Fact]
        public void VersionCheckRunsAgainAfterItsFailureIsConfirmed()
        {
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), Application.streamingAssetsPath);
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "Resources"), Path.Combine(Application.dataPath, "Resources"));
            // Removing version.xml from the served v6 folder makes the version check fail.
            File.Delete(Path.Combine(mWww, "v6", "version.xml"));
            new GameObject("GameStart").AddComponent<Client.GameStart>();
            // The tip window exists only once the UI is up, so AllWndInstance.Instance is checked
            // for null first.
            RunUntil(() => AllWndInstance.Instance != null && AllWndInstance.Instance.ComTipIns.IsOpen());
            UIComTipWnd tip = AllWndInstance.Instance.ComTipIns;
            Transform center = tip.WndRootGameobject.transform.Find("Anchors/Center");
            Assert.Equal(TextInScript.GetCheckVersionResultFail, center.Find("Content").GetComponent<UILabel>().text);
            // Sure closes the tip at once; the retry that follows needs more frames before it
            // reports again.
            UICamera.Click(center.Find("Sure").gameObject);
            Assert.False(tip.IsOpen());
            RunUntil(() => tip.IsOpen());
            // The failure is reported from VERCHECK again, so the retry went through the version
            // check once more.
            Assert.Equal(cGameChiefDispatcher.MainState.VERCHECK, cGameChiefDispatcher.State);
        }

        [Fact]
        public void GroupCheckFetchesTheVersionCheckAddress()
        {
            bool finished = false;
            // Only the group address is set by hand; the version address is read out of the served
            // group file.
            DynUrlParser.instance.httpGroupIniAddress = "http://203.0.113.10:" + mPort + "/v6/group.xml";
            DynUrlParser.instance.FetchGroup(go => finished = true);
            RunUntil(() => finished);
            Assert.Null(DynUrlParser.instance.ErrorMsg);
            Assert.Equal("http://203.0.113.10:" + mPort + "/v6/version.xml", DynUrlParser.instance.httpVersionCheckAddress);
            Assert.True(DynUrlParser.instance.IsVersionFileOutdated());
            DynUrlParser.instance.HandleVersionFileUpdated();
            Assert.False(DynUrlParser.instance.IsVersionFileOutdated());
        }

        [Fact]
        public void GroupCheckReportsAMissingGroupFile()
        {
            bool finished = false;
            DynUrlParser.instance.httpGroupIniAddress = "http://203.0.113.10:" + mPort + "/v6/missing.xml";
            DynUrlParser.instance.FetchGroup(go => finished = true);
            RunUntil(() => finished);
            // A missing file still ends the fetch: the callback runs, and ErrorMsg starts with the
            // HTTP status 404.
            Assert.StartsWith("404", DynUrlParser.instance.ErrorMsg);
        }

        [Fact]
        public void DataLoadReadsTheConstTableAndMarksSkillConfigReady()
        {
            string data = Path.Combine(Application.streamingAssetsPath, "Data");
            Directory.CreateDirectory(data);
            // Only ConstValue.xml is copied, yet both load steps complete.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Data", "ConstValue.xml"), Path.Combine(data, "ConstValue.xml"));
            var manager = new GameDataManager();
            int completed = 0;
            manager.DataCompletedCallback = () => completed++;
            manager.Load0();
            manager.Load1();
            // Load0 and Load1 each call DataCompletedCallback once.
            Assert.Equal(2, completed);
            Assert.True(DataInitFlag.SkillConfigDataIsInitalization);
            // ConstValue is looked up by name in the game assembly, and VALUE_TimeScale is read by
            // reflection, giving 1 from the table.
            Type constValue = typeof(GameDataManager).Assembly.GetType("ConstValue");
            object timeScale = constValue.GetField("VALUE_TimeScale").GetValue(null);
            Assert.Equal(1, (int)timeScale.GetType().GetField("Value").GetValue(timeScale));
        }

        [Fact]
        public void VersionPairComparesMainThenMinor()
        {
            VersionPair app = VersionPair.ConvertFromString(PublishVersion.VersionMessage);
            // 3.0 is not newer but 3.1 is, so the minor number decides when the main numbers tie;
            // 2.9 not being newer shows a higher minor does not outweigh a lower main.
            Assert.False(VersionPair.ConvertFromString("3.0").IsNewerThan(app));
            Assert.True(VersionPair.ConvertFromString("3.1").IsNewerThan(app));
            Assert.False(VersionPair.ConvertFromString("2.9").IsNewerThan(app));
        }
    }
}
