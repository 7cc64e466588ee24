// Tests of the outside libraries as the game uses them: the SharpZipLib package behind the game's
// ZipArchiver, and the iTween stand-in behind the game's tweened components, in the engine frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class ThirdPartyTests : IDisposable
    {
        readonly string root;

        public ThirdPartyTests()
        {
            // Each test instance gets its own folder under the system temp path, named with a GUID
            // in "N" form (32 hex digits, no hyphens), so archives from different tests never
            // share files; the engine is reset before Init so no state from an earlier test
            // carries over.
            root = Path.Combine(Path.GetTempPath(), "thirdparty-tests-" + Guid.NewGuid().ToString("N"));
            EngineHost.Reset();
            EngineHost.Init(root);
        }

        /// <summary>
        /// Only the engine is reset here; every test starts from the constructor's Reset and Init
        /// again.
        /// </summary>
        public void Dispose() => EngineHost.Reset();

        static byte[] MakeZip(params (string name, string text)[] entries)
        {
            // Entry names containing "/" become subfolders when unzipped, which is how
            // "ui/login.bundle" checks folder creation.
            MemoryStream bytes = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(bytes))
            {
                foreach (var (name, text) in entries)
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    zip.Write(data, 0, data.Length);
                }
            }
            // ToArray runs after the using block because disposing the ZipOutputStream finishes
            // the archive; a MemoryStream still returns its bytes after it is closed.
            return bytes.ToArray();
        }

        static void RunUntilDone(ZipArchiver archiver)
        {
            // Stops once the archiver has destroyed itself, which Unity's overloaded == reports as
            // null, or after 200 frames at most so a stuck archive cannot hang the test.
            for (int i = 0; i < 200 && archiver != null; i++)
                EngineHost.RunFrame();
        }

        [Fact]
        public void ZipArchiverUnzipsADownloadedArchiveThroughItsCoroutine()
        {
            // The trailing "/" matters: the archiver and the asserts both join entry names
            // straight onto this string.
            string dst = Path.Combine(root, "res") + "/";
            Directory.CreateDirectory(dst);
            // A 20000-character entry next to a five-byte one, so the contents of a larger entry
            // are checked byte for byte too.
            string big = new string('x', 20000);
            byte[] zip = MakeZip(("version.txt", "1.0.7"), ("ui/login.bundle", big));

            ZipArchiver archiver = ZipArchiver.instance;
            archiver.UnZipFile(dst, zip);
            RunUntilDone(archiver);

            Assert.True(archiver.isSuccess);
            Assert.False(archiver.isUnZipping);
            Assert.Equal(1f, archiver.upzipProgress);
            Assert.Equal("1.0.7", File.ReadAllText(dst + "version.txt"));
            Assert.Equal(big, File.ReadAllText(dst + "ui/login.bundle"));
            // Done, the archiver removes itself and the next use gets a new one.
            Assert.True(archiver == null);
            // NotSame compares references and ignores Unity's ==, so it shows that instance built
            // a new object instead of returning the destroyed one.
            Assert.NotSame(archiver, ZipArchiver.instance);
        }

        [Fact]
        public void ZipArchiverReportsSuccessOnlyOnceEveryEntryIsOut()
        {
            string dst = Path.Combine(root, "res") + "/";
            Directory.CreateDirectory(dst);
            string big = new string('x', 20000);
            byte[] zip = MakeZip(("version.txt", "1.0.7"), ("ui/login.bundle", big));

            // Polled as the package download polls it (WWWDownLoadMng.UnZipFile): a frame at a time
            // while it unzips, then its result.
            ZipArchiver archiver = ZipArchiver.instance;
            archiver.UnZipFile(dst, zip);
            // Polls isUnZipping instead of waiting for destruction, so the flags are read while
            // the archiver still exists.
            for (int i = 0; i < 200 && archiver.isUnZipping; i++)
                EngineHost.RunFrame();

            Assert.True(archiver.isSuccess);
            Assert.Equal("1.0.7", File.ReadAllText(dst + "version.txt"));
            Assert.True(File.Exists(dst + "ui/login.bundle"));
            Assert.Equal(big, File.ReadAllText(dst + "ui/login.bundle"));
        }

        [Fact]
        public void ZipArchiverSkipsAnEntryThatWouldLandOutsideTheFolder()
        {
            string dst = Path.Combine(root, "res") + "/";
            Directory.CreateDirectory(dst);
            // With dst at root/res/, the "../" entry would resolve to root/escaped/evil.txt, the
            // path asserted absent below.
            byte[] zip = MakeZip(("../escaped/evil.txt", "no"), ("ok.txt", "yes"));

            ZipArchiver archiver = ZipArchiver.instance;
            archiver.UnZipFile(dst, zip);
            RunUntilDone(archiver);

            Assert.False(File.Exists(Path.Combine(root, "escaped", "evil.txt")));
            Assert.Equal("yes", File.ReadAllText(dst + "ok.txt"));
        }

        [Fact]
        public void ZipArchiverUnzipsOneEntryToTheFileItIsGiven()
        {
            // Here dst is a full file path: the named entry "version.txt" is written under a
            // different file name.
            string dst = Path.Combine(root, "res", "patch-version.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(dst));
            byte[] zip = MakeZip(("version.txt", "1.0.7"));

            ZipArchiver archiver = ZipArchiver.instance;
            archiver.UnSpecialZipFile(dst, "version.txt", zip);
            RunUntilDone(archiver);

            Assert.Equal("1.0.7", File.ReadAllText(dst));
        }

        // Test-side subclass that notes iTween's "oncomplete" call on the game's menu button.
        class MenuButton : UIMainMenuBtnComponent
        {
            /// <summary>
            /// -1 means the completion callback has not run yet; otherwise it holds the frame on
            /// which it ran.
            /// </summary>
            public int completedAtFrame = -1;

            protected override void onCompleteEffect() { completedAtFrame = Time.frameCount; }
        }

        [Fact]
        public void MenuButtonScalesUpAfterItsDelayAndIsCalledBackWhenTheTweenEnds()
        {
            GameObject go = new GameObject("btn");
            MenuButton button = go.AddComponent<MenuButton>();
            button.StartOpenAnimation(2);   // waits 0.2 s, then scales to 1 in 0.25 s
            Assert.Equal(Vector3.zero, go.transform.localScale);

            // At 0.3 s the tween is 0.1 s into its 0.25 s scale, so the x scale must lie strictly
            // between 0 and 1 and no callback has run.
            EngineHost.RunFor(0.3f);
            float mid = go.transform.localScale.x;
            Assert.InRange(mid, 0.0001f, 0.9999f);
            Assert.Equal(-1, button.completedAtFrame);

            // At 0.6 s in total, past the 0.45 s end, the scale is exactly one, the callback has
            // fired and iTween has removed its component.
            EngineHost.RunFor(0.3f);
            Assert.Equal(Vector3.one, go.transform.localScale);
            Assert.True(button.completedAtFrame > 0);
            Assert.Empty(go.GetComponents<iTween>());
        }

        [Fact]
        public void AutoTweenValueRunsItsValueFromPreToCurAndReportsTheLastSegment()
        {
            GameObject go = new GameObject("value");
            // The object stays inactive until every field and callback is set, and is activated
            // only after that.
            go.SetActive(false);
            AutoTweenValue tween = go.AddComponent<AutoTweenValue>();
            List<float> seen = new List<float>();
            float endValue = -1f;
            bool last = false;
            tween.pre = 0.2f;
            tween.cur = 0.7f;
            tween.time = 1f;
            tween.count = 0;
            tween.go = go;
            tween.OnIngCallBack = (g, v) => seen.Add(v);
            tween.OnEndCallBack = (g, v, l) => { endValue = v; last = l; };
            go.SetActive(true);

            EngineHost.RunFor(0.8f);

            Assert.True(seen.Count > 3);
            // The reported values must never decrease, and both the last one and the end value
            // must match cur (0.7) to four decimal places.
            for (int i = 1; i < seen.Count; i++) Assert.True(seen[i] >= seen[i - 1]);
            Assert.Equal(0.7f, seen[seen.Count - 1], 4);
            Assert.Equal(0.7f, endValue, 4);
            Assert.True(last);
        }

        [Fact]
        public void StoppingATweenOnDestroyKeepsItsCallbacksFromFiring()
        {
            GameObject go = new GameObject("value");
            go.SetActive(false);
            AutoTweenValue tween = go.AddComponent<AutoTweenValue>();
            bool ended = false;
            tween.time = 1f;
            tween.cur = 1f;
            tween.OnEndCallBack = (g, v, l) => ended = true;
            go.SetActive(true);

            EngineHost.RunFor(0.2f);
            // Destroyed 0.2 s in, then run for 1.5 s, well past its time of 1, so an end callback
            // would have had ample time to fire.
            UnityEngine.Object.Destroy(tween);
            EngineHost.RunFor(1.5f);

            Assert.False(ended);
        }
    }
}
