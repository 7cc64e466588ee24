// Stand-in for the Unity engine: the player's frame loop, which the Launcher and the tests drive.
// Not a Unity type: the host calls Init(dataRoot) once, then RunFrame() once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        internal static bool s_quitRequested;

        sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
            public float repeat;
        }

        // The fixed step one frame advances Time by.
        public static float FrameStep { get; set; } = 1f / 30f;

        public static string DataRoot { get; private set; }

        public static bool QuitRequested => s_quitRequested;

        // Sets Application's paths to folders under dataRoot and creates them: persistentDataPath
        // dataRoot/persistent, dataPath dataRoot/Data, streamingAssetsPath dataRoot/Data/StreamingAssets,
        // temporaryCachePath dataRoot/cache. PlayerPrefs are kept in dataRoot/PlayerPrefs.txt.
        public static void Init(string dataRoot)
        {
            DataRoot = Path.GetFullPath(dataRoot);
            Application.s_persistentDataPath = Path.Combine(DataRoot, "persistent");
            Application.s_dataPath = Path.Combine(DataRoot, "Data");
            Application.s_streamingAssetsPath = Path.Combine(Application.s_dataPath, "StreamingAssets");
            Application.s_temporaryCachePath = Path.Combine(DataRoot, "cache");
            foreach (string p in new[] { Application.s_persistentDataPath, Application.s_streamingAssetsPath,
                                         Application.s_dataPath, Application.s_temporaryCachePath })
                Directory.CreateDirectory(p);
        }

        // One frame: Start for new scripts, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of frame, destroys.
        public static void RunFrame()
        {
            float step = FrameStep;
            Time.s_frameCount++;
            Time.s_unscaledDeltaTime = step;
            Time.s_unscaledTime += step;
            // Real time moves by the same fixed step each frame, not by the wall clock as
            // realtimeSinceStartup does in Unity.
            Time.s_realtime += step;
            Time.s_deltaTime = step * Time.timeScale;
            Time.s_time += Time.s_deltaTime;

            CallStarts();
            // Unlike Unity, no maximumDeltaTime cap limits how many fixed steps one frame runs to
            // catch up.
            while (Time.s_fixedTime + Time.fixedDeltaTime <= Time.s_time)
            {
                Time.s_fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Running()) Messages.Call(mb, "FixedUpdate");
                ResumeCoroutines(1);
            }
            CallStarts();
            foreach (MonoBehaviour mb in Running()) Messages.Call(mb, "Update");
            RunInvokes();
            ResumeCoroutines(0);
            foreach (MonoBehaviour mb in Running()) Messages.Call(mb, "LateUpdate");
            ResumeCoroutines(2);
            RunDestroys();
            SceneManagement.SceneManager.FinishPendingLoad();
            Input.EndFrame();
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++) RunFrame();
        }

        public static void RunFor(float seconds)
        {
            float end = Time.s_unscaledTime + seconds;
            while (Time.s_unscaledTime < end - 1E-6f) RunFrame();
        }

        // For tests: destroys every object and clears the scene, the coroutines, the invokes and the clock.
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (!go.m_destroyed && go.transform.parent == null) go.DestroyNow();
            s_objects.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_invokes.Clear();
            s_destroys.Clear();
            s_quitRequested = false;
            Time.s_time = Time.s_unscaledTime = Time.s_deltaTime = Time.s_unscaledDeltaTime = 0f;
            Time.s_realtime = Time.s_fixedTime = Time.s_levelLoadTime = 0f;
            Time.s_frameCount = 0;
            Time.timeScale = 1f;
            Input.Clear();
            SceneManagement.SceneManager.Reset();
        }

        internal static void Register(GameObject go) => s_objects.Add(go);
        internal static void Unregister(GameObject go) => s_objects.Remove(go);
        internal static void Register(MonoBehaviour mb) => s_behaviours.Add(mb);

        internal static IEnumerable<GameObject> SceneGameObjects()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (!go.m_destroyed && !go.transform.root.gameObject.m_isAsset) yield return go;
        }

        // Active objects, or the components of active objects, of the type.
        internal static IEnumerable<Object> SceneObjectsOfType(Type type)
        {
            foreach (GameObject go in SceneGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_components.ToArray())
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // The scripts that get Update now: alive, started, enabled, on active objects.
        static IEnumerable<MonoBehaviour> Running()
        {
            s_behaviours.RemoveAll(mb => mb.m_destroyed);
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled) yield return mb;
        }

        static void CallStarts()
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_started || mb.m_destroyed || !mb.m_awoken || !mb.isActiveAndEnabled) continue;
                mb.m_started = true;
                Messages.Call(mb, "Start");
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj.m_destroyPending && delay <= 0f) return;
            if (delay <= 0f) obj.m_destroyPending = true;
            s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.s_time + delay));
        }

        static void RunDestroys()
        {
            var due = new List<Object>();
            for (int i = 0; i < s_destroys.Count; i++)
                if (s_destroys[i].Value <= Time.s_time + 1E-6f) { due.Add(s_destroys[i].Key); s_destroys.RemoveAt(i--); }
            foreach (Object o in due)
                if (o) o.DestroyNow();
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
            => s_invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.s_time + delay, repeat = repeat });

        internal static void CancelInvokes(MonoBehaviour owner, string method)
            => s_invokes.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));

        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => s_invokes.Exists(e => e.owner == (object)owner && (method == null || e.method == method));

        // As Unity's, an Invoke runs on an inactive object too (an item icon hides itself and its deferred Refresh shows it).
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e) || e.at > Time.s_time + 1E-6f) continue;
                if (e.owner.m_destroyed) { s_invokes.Remove(e); continue; }
                if (e.repeat > 0f) e.at += e.repeat; else s_invokes.Remove(e);
                Messages.Call(e.owner, e.method);
            }
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object routine)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
                if (co.m_owner == (object)owner && (co == routine || co.m_routine == routine)) Finish(co);
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
                if (co.m_owner == (object)owner && (methodName == null || co.m_methodName == methodName)) Finish(co);
        }

        static void Finish(Coroutine co)
        {
            co.m_done = true;
            co.m_stack.Clear();
            s_coroutines.Remove(co);
        }

        static bool Ready(Coroutine co, int phase)
        {
            if (co.m_done || co.m_phase != phase || co.m_lastStepFrame == Time.s_frameCount && phase != 1) return false;
            if (co.m_waitFor is Coroutine c && !c.m_done) return false;
            if (co.m_waitFor is AsyncOperation op && !op.isDone) return false;
            float now = co.m_realtime ? Time.s_realtime : Time.s_time;
            return now + 1E-6f >= co.m_resumeAt;
        }

        static void ResumeCoroutines(int phase)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
                if (Ready(co, phase)) Step(co);
        }

        // Runs the coroutine to its next yield and records what it waits for.
        static void Step(Coroutine co)
        {
            co.m_lastStepFrame = Time.s_frameCount;
            co.m_waitFor = null;
            co.m_resumeAt = 0f;
            co.m_realtime = false;
            co.m_phase = 0;
            while (!co.m_done)
            {
                if (co.m_owner.m_destroyed) { Finish(co); return; }
                IEnumerator top = co.m_stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex, co.m_owner);
                    Finish(co);
                    return;
                }
                if (co.m_done) return;
                if (!moved)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.m_stack.Push(nested);
                        continue;
                    case Coroutine other:
                        if (other.m_done) continue;
                        co.m_waitFor = other;
                        return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        co.m_waitFor = op;
                        return;
                    case WaitForSeconds w:
                        co.m_resumeAt = Time.s_time + w.m_Seconds;
                        return;
                    case WaitForEndOfFrame _:
                        co.m_phase = 2;
                        co.m_lastStepFrame = -1;
                        return;
                    case WaitForFixedUpdate _:
                        co.m_phase = 1;
                        return;
                    default:
                        return;
                }
            }
        }
    }
}
