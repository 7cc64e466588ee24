// Tests of the engine stand-in's frame loop, driven through the game's own scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Tests that drive the engine's static frame loop share this collection so they never run at once.
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection { }

    [Collection("Engine")]
    public class EngineTests : IDisposable
    {
        public EngineTests()
        {
            EngineHost.Reset();
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N")));
        }

        public void Dispose() => EngineHost.Reset();

        // Test-side helper: waits on a coroutine of a game script and notes when it finished,
        // and notes whether its object was still there in LateUpdate.
        class Probe : MonoBehaviour
        {
            public float resumedAt = -1f;
            public int lastLateUpdateFrame;
            public bool destroyed;

            public IEnumerator WaitFor(MonoBehaviour target, string routine)
            {
                yield return target.StartCoroutine(routine);
                resumedAt = Time.time;
            }

            void LateUpdate() { lastLateUpdateFrame = Time.frameCount; }
            void OnDestroy() { destroyed = true; }
        }

        [Fact]
        public void GameScriptsRunStartUpdateAndCoroutinesInTheFrameLoop()
        {
            // ObjectAutoMoveFroward: Start turns an idle mover off; Update flies a started one along its forward.
            GameObject idle = new GameObject("idle");
            ObjectAutoMoveFroward idleMover = idle.AddComponent<ObjectAutoMoveFroward>();
            GameObject flyer = new GameObject("flyer");
            flyer.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            ObjectAutoMoveFroward mover = flyer.AddComponent<ObjectAutoMoveFroward>();
            mover.StartAction(3f);

            EngineHost.RunFor(1f);
            Assert.False(idleMover.enabled);
            Assert.True(mover.enabled);
            Assert.Equal(3f, flyer.transform.position.x, 3);
            Assert.Equal(0f, flyer.transform.position.z, 3);

            mover.StopAction();
            EngineHost.RunFrames(10);
            Assert.Equal(3f, flyer.transform.position.x, 3);

            // UseInputGUI's ProcessFlag waits 0.3 s; a coroutine yielding it resumes once that has passed.
            UseInputGUI gui = new GameObject("gui").AddComponent<UseInputGUI>();
            Probe probe = gui.gameObject.AddComponent<Probe>();
            float started = Time.time;
            probe.StartCoroutine(probe.WaitFor(gui, "ProcessFlag"));
            EngineHost.RunFor(0.2f);
            Assert.Equal(-1f, probe.resumedAt);
            EngineHost.RunFor(0.2f);
            Assert.InRange(probe.resumedAt - started, 0.3f - 1e-4f, 0.3f + EngineHost.FrameStep + 1e-4f);
        }

        [Fact]
        public void AwakeRunsOnAddAndDestroyWaitsForTheEndOfTheFrame()
        {
            // CoolingTimeComp: Awake keeps its object across scene loads; Update counts down in real time,
            // calls back and destroys its own object.
            GameObject timer = new GameObject("cooling");
            CoolingTimeComp cooling = timer.AddComponent<CoolingTimeComp>();
            Probe probe = timer.AddComponent<Probe>();
            int ended = 0, endedFrame = 0;
            cooling.StartCooling(7, 1, id => { ended = id; endedFrame = Time.frameCount; });

            UnityEngine.SceneManagement.SceneManager.LoadScene("other");
            EngineHost.RunFor(1.5f);
            Assert.Equal(7, ended);
            Assert.Equal(endedFrame, probe.lastLateUpdateFrame);  // destroyed in Update, still there in that frame's LateUpdate
            Assert.True(timer == null);
            Assert.True(probe.destroyed);
            Assert.Equal("other", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void InstantiateClonesTheTreeAndPointsReferencesAtTheClones()
        {
            // UIGridContainer lays out copies of a template child it holds in a serialized field.
            GameObject prefab = new GameObject("Grid");
            UIGridContainer grid = prefab.AddComponent<UIGridContainer>();
            GameObject item = new GameObject("Item");
            item.transform.SetParent(prefab.transform, false);
            new GameObject("Label").transform.SetParent(item.transform, false);
            grid.mTemplate = item;
            grid.mMaxCount = 3;
            grid.mPerCount = 2;

            GameObject clone = UnityEngine.Object.Instantiate(prefab);
            UIGridContainer cloneGrid = clone.GetComponent<UIGridContainer>();
            Assert.Equal("Grid(Clone)", clone.name);
            Assert.Same(clone.transform.Find("Item").gameObject, cloneGrid.mTemplate);
            Assert.Equal(3, cloneGrid.mMaxCount);
            Assert.False(cloneGrid.mTemplate.activeSelf);   // the clone's Awake hid its own template
            Assert.True(item.activeSelf);                   // and not the original's

            cloneGrid.ReBuild();
            Assert.Equal(3, cloneGrid.controlList.Count);
            GameObject third = cloneGrid.controlList[2];
            Assert.Equal("Item_2", third.name);
            Assert.Same(clone.transform, third.transform.parent);
            Assert.Equal(new Vector3(0f, -100f, 0f), third.transform.localPosition);
            Assert.NotNull(third.transform.Find("Label"));
            Assert.Empty(grid.controlList);
        }
    

        [Fact]
        public void AMissingPrefabLoadsAsAPlaceholderThatAnswersFindAndFillsReferences()
        {
            GameObject wnd = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/LoginWnd"));
            Transform btn = wnd.transform.Find("Panel/LoginBtn");
            Assert.Equal("LoginBtn", btn.name);
            Assert.Same(btn, wnd.transform.Find("Panel/LoginBtn"));

            // A script added to it gets a blank child for its null serialized GameObject field, and runs with it.
            UIGridContainer grid = btn.gameObject.AddComponent<UIGridContainer>();
            Assert.Equal("mTemplate", grid.mTemplate.name);
            Assert.Same(btn, grid.mTemplate.transform.parent);
            Assert.False(grid.mTemplate.activeSelf);

            // An object built in code has no such children.
            Assert.Null(new GameObject("plain").transform.Find("Panel"));
        }

        [Fact]
        public void AnInstantiatedLayoutPrefabWakesItsScriptsWithTheirChildrensComponentsInPlace()
        {
            // The main window's layout lists UIMainComponent (whose TaskScript field is an NQuestGuideComponent)
            // before the quest panel; the panel's Awake reads the TextPrintEffct on its child Talk/TextLabel.
            string rel = Path.Combine("PrefabObject", "UI", "UIWnd", "P_UIMain.prefab.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Application.dataPath, "Resources", rel)));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", rel), Path.Combine(Application.dataPath, "Resources", rel));
            var awakeFaults = new List<string>();
            Application.LogCallback onLog = (c, st, type) => { if (st.Contains("NQuestGuideComponent.AddReference")) awakeFaults.Add(c); };
            Application.logMessageReceived += onLog;
            GameObject wnd;
            try { wnd = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/UIWnd/P_UIMain")); }
            finally { Application.logMessageReceived -= onLog; }

            Assert.Empty(awakeFaults);
            NQuestGuideComponent quest = Assert.Single(wnd.GetComponentsInChildren<NQuestGuideComponent>(true));
            Transform panel = wnd.transform.Find("Anchors/AnchorTopRight/TaskPanel");
            Assert.Same(panel, quest.transform);
            Assert.Same(quest, wnd.transform.Find("Anchors").GetComponent<UIMainComponent>().TaskScript);
            Assert.NotNull(panel.Find("Talk/TextLabel").GetComponent<TextPrintEffct>());
            Assert.False(panel.Find("Talk").gameObject.activeSelf);        // its Awake hid the talk bubble it found
            Assert.False(panel.Find("ForcePanel").gameObject.activeSelf);
        }

        // ---- WWWDownLoadMng: the expansion-package download, as the game starts it ----

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // The package table (one package of one file list, of the given size) booted for ViSealedXMLDB, its folder
        // emptied.
        static void BootPackageTable(int size = 10)
        {
            string table = "<Root><ExtensionPackageData ID=\"1\" URL=\"\" FileName=\"Pack1.zip\" Size=\"" + size + "\">"
                         + "<FileList ID=\"1\" FileListName=\"List1.xml\"/></ExtensionPackageData></Root>";
            ViSealedXMLDB<ExtensionPackagesDatas>.BootDB("ExtensionPackages", name =>
                new BlobStream { Datas = Encoding.UTF8.GetBytes(table) });
            // The package folder is kept for the process (ResourceModuleAux caches it): start it empty.
            Directory.Delete(ResourceModuleAux.ExtensionAssetBundleFullPath, true);
            Directory.CreateDirectory(ResourceModuleAux.ExtensionAssetBundleFullPath);
        }

        // The package: a zip of the file list, named with the platform's affix.
        static byte[] PackageZip()
        {
            MemoryStream zip = new MemoryStream();
            using (ZipOutputStream z = new ZipOutputStream(zip))
            {
                z.PutNextEntry(new ZipEntry("List1" + ResourceDefine.ExtensionPackageAffixWord() + ".xml"));
                byte[] text = Encoding.UTF8.GetBytes("<FileList/>");
                z.Write(text, 0, text.Length);
            }
            return zip.ToArray();
        }

        // The stand-in server's HTTP part on a free port, serving www/ under the test's data root.
        static GameServer.HttpPart ServePackages(out string address, out string www, int size = 10)
        {
            int port = FreePort();
            www = Path.Combine(EngineHost.DataRoot, "www");
            Directory.CreateDirectory(Path.Combine(www, "ext"));
            var http = new GameServer.HttpPart(www, port);
            http.Start();
            address = "http://127.0.0.1:" + port + "/ext/";
            BootPackageTable(size);
            return http;
        }

        static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                EngineHost.RunFrame();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void WWWDownLoadMngDownloadsAndUnzipsAPackageThroughAwakeStartUpdateAndItsCoroutines()
        {
            GameServer.HttpPart http = ServePackages(out string address, out string www);
            try
            {
                // The package names its file list with the platform's affix; '#' starts the URL's
                // fragment, so the request for "Pack1#[..].zip" asks the server for /ext/Pack1.
                string affix = ResourceDefine.ExtensionPackageAffixWord();
                byte[] package = PackageZip();
                File.WriteAllBytes(Path.Combine(www, "ext", "Pack1"), package);
                VersionChecker.instance.mExpandPackageAddress = address;
                string folder = ResourceModuleAux.ExtensionAssetBundleFullPath;
                string zipPath = folder + "/Pack1" + affix + ".zip";

                Assert.True(WWWDownLoadMng.CheckHttpDownLoad(1));
                var reported = new List<DownLoadMng.HttpDownLoadStatus>();
                WWWDownLoadMng.HttpDownLoadCreate(DownLoadMng.DownLoadType.Login, 1, reported.Add);

                // Awake ran on AddComponent (no exception noted), Start not yet: nothing read from the table.
                WWWDownLoadMng mng = WWWDownLoadMng.SELF;
                Assert.True(WWWDownLoadMng.IsDownLoading());
                Assert.Equal(DownLoadMng.ExceptionStatus.Unknown, mng.exStatus);
                Assert.Equal(DownLoadMng.HttpDownLoadStatus.Unknown, mng.Status);
                Assert.Equal(0, mng.MaxCount);

                // Frame 1: Start lists the missing package; Update sees Ready and starts the WWW coroutine.
                EngineHost.RunFrame();
                Assert.Equal(1, mng.MaxCount);
                Assert.Equal(DownLoadMng.HttpDownLoadStatus.DownLoadProgress, mng.Status);
                Assert.Equal(DownLoadMng.ProgressStatus.DownLoad, WWWDownLoadMng.GetProgress(out int cur, out int max, out float progress));
                Assert.Equal((1, 1, 0f), (cur, max, progress));

                // The coroutine writes the downloaded bytes and marks the manager Ready for the next.
                RunUntil(() => File.Exists(zipPath));
                Assert.Equal(package, File.ReadAllBytes(zipPath));
                Assert.Equal(DownLoadMng.HttpDownLoadStatus.Ready, mng.Status);

                // Update moves on to unzipping (the progress now counts unzips), then to success.
                var seen = new List<DownLoadMng.ProgressStatus>();
                RunUntil(() =>
                {
                    seen.Add(WWWDownLoadMng.GetProgress(out cur, out max, out progress));
                    return reported.Count > 0;
                });
                Assert.Contains(DownLoadMng.ProgressStatus.UnZip, seen);
                Assert.Equal(new[] { DownLoadMng.HttpDownLoadStatus.Success }, reported);
                Assert.Equal(DownLoadMng.ExceptionStatus.Unknown, mng.exStatus);
                Assert.Equal("<FileList/>", File.ReadAllText(folder + "List1" + affix + ".xml"));
                Assert.False(File.Exists(zipPath));        // the package zip is removed once unpacked
                Assert.True(mng == null);                   // and the manager's object destroyed
                Assert.False(WWWDownLoadMng.IsDownLoading());
                Assert.False(WWWDownLoadMng.CheckHttpDownLoad(1));
            }
            finally
            {
                http.Stop();
            }
        }

        [Fact]
        public void WWWDownLoadMngReportsAnExceptionWhenThePackageIsMissing()
        {
            GameServer.HttpPart http = ServePackages(out string address, out string www);
            try
            {
                VersionChecker.instance.mExpandPackageAddress = address;
                var reported = new List<DownLoadMng.HttpDownLoadStatus>();
                WWWDownLoadMng.HttpDownLoadCreate(DownLoadMng.DownLoadType.Unknown, 1, reported.Add);
                WWWDownLoadMng mng = WWWDownLoadMng.SELF;

                RunUntil(() => reported.Count > 0);
                Assert.Equal(new[] { DownLoadMng.HttpDownLoadStatus.Exception }, reported);
                Assert.Equal(DownLoadMng.ExceptionStatus.WWW, mng.exStatus);
                Assert.True(mng == null);
                Assert.Empty(Directory.GetFiles(ResourceModuleAux.ExtensionAssetBundleFullPath));
                Assert.True(WWWDownLoadMng.CheckHttpDownLoad(1));
            }
            finally
            {
                http.Stop();
            }
        }

        [Fact]
        public void APackageShorterThanItsTableSizeIsReportedAndNotKept()
        {
            // The table names a package of 100000 bytes; the server serves the short package under its name.
            GameServer.HttpPart http = ServePackages(out string address, out string www, 100000);
            try
            {
                File.WriteAllBytes(Path.Combine(www, "ext", "Pack1"), PackageZip());
                VersionChecker.instance.mExpandPackageAddress = address;
                var reported = new List<DownLoadMng.HttpDownLoadStatus>();
                WWWDownLoadMng.HttpDownLoadCreate(DownLoadMng.DownLoadType.Login, 1, reported.Add);
                WWWDownLoadMng mng = WWWDownLoadMng.SELF;

                RunUntil(() => reported.Count > 0);
                Assert.Equal(new[] { DownLoadMng.HttpDownLoadStatus.Exception }, reported);
                Assert.Equal(DownLoadMng.ExceptionStatus.Size, mng.exStatus);
                Assert.Empty(Directory.GetFiles(ResourceModuleAux.ExtensionAssetBundleFullPath));
                Assert.True(WWWDownLoadMng.CheckHttpDownLoad(1));      // so a retry downloads it again
            }
            finally
            {
                http.Stop();
                // The manager hung its object on the dispatcher's root, which made the dispatcher: let go
                // of it with the engine's objects, so that the next start makes its own (as StartTests does).
                typeof(cGameChiefDispatcher).GetField("_mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
        }

        [Fact]
        public void WWWDownLoadMngWaitsOnAPackageThatIsStillArrivingPastItsTimeOut()
        {
            // The manager gives up after 10 s only while nothing has arrived (its WWW's progress is 0).
            // This server sends half the package, then the rest when released.
            BootPackageTable();
            byte[] package = PackageZip();
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var release = new ManualResetEventSlim();
            System.Threading.Tasks.Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.ContentLength64 = package.Length;
                context.Response.OutputStream.Write(package, 0, package.Length / 2);
                context.Response.OutputStream.Flush();
                release.Wait();
                context.Response.OutputStream.Write(package, package.Length / 2, package.Length - package.Length / 2);
                context.Response.Close();
            });
            try
            {
                VersionChecker.instance.mExpandPackageAddress = "http://127.0.0.1:" + port + "/ext/";
                var reported = new List<DownLoadMng.HttpDownLoadStatus>();
                WWWDownLoadMng.HttpDownLoadCreate(DownLoadMng.DownLoadType.Login, 1, reported.Add);
                WWWDownLoadMng mng = WWWDownLoadMng.SELF;
                float progress = 0f;
                RunUntil(() =>
                {
                    WWWDownLoadMng.GetProgress(out int cur, out int max, out progress);
                    return progress > 0f;
                });
                Assert.InRange(progress, 1f, 99f);

                EngineHost.RunFor(11f);
                Assert.Equal(DownLoadMng.HttpDownLoadStatus.DownLoadProgress, mng.Status);
                Assert.Empty(reported);

                release.Set();
                RunUntil(() => reported.Count > 0);
                Assert.Equal(new[] { DownLoadMng.HttpDownLoadStatus.Success }, reported);
                Assert.False(WWWDownLoadMng.CheckHttpDownLoad(1));
            }
            finally
            {
                release.Set();
                listener.Close();
            }
        }
    }
}
