// Stand-in for the Unity engine: MonoBehaviour (script messages found by reflection, Invoke, coroutines).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_enableCalled;
        internal bool m_started;

        // The object became active in the hierarchy, or this script was enabled: Awake once, then OnEnable.
        internal void Activated()
        {
            if (m_destroyed) return;
            if (!m_awoken)
            {
                m_awoken = true;
                Messages.Call(this, "Awake");
                if (m_destroyed || !gameObject.activeInHierarchy) return;
            }
            if (enabled && !m_enableCalled)
            {
                m_enableCalled = true;
                Messages.Call(this, "OnEnable");
            }
        }

        internal void Deactivated(bool objectDeactivated)
        {
            if (m_enableCalled)
            {
                m_enableCalled = false;
                Messages.Call(this, "OnDisable");
            }
            if (objectDeactivated) EngineHost.StopCoroutines(this, null);
        }

        internal override void DestroyComponent()
        {
            if (m_destroyed) return;
            if (m_awoken) Messages.Call(this, "OnDestroy");
            EngineHost.StopCoroutines(this, null);
            EngineHost.CancelInvokes(this, null);
            base.DestroyComponent();
        }

        public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 1E-05f && repeatRate != 0f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F");
            EngineHost.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke() => EngineHost.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => EngineHost.CancelInvokes(this, methodName);
        public bool IsInvoking() => EngineHost.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => EngineHost.IsInvoking(this, methodName);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            return EngineHost.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
            if (!gameObject.activeInHierarchy) return null;
            return EngineHost.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine) => EngineHost.StopCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => EngineHost.StopCoroutine(this, routine);
        public void StopCoroutine(string methodName) => EngineHost.StopCoroutines(this, methodName);
        public void StopAllCoroutines() => EngineHost.StopCoroutines(this, null);

        public static void print(object message) => Debug.Log(message);
    }
}
