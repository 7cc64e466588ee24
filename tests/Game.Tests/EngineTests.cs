// Tests of the engine stand-in's frame loop, driven through the game's own scripts.
using System;
using System.Collections;
using System.IO;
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
    }
}
