// Stand-in for the Unity engine: coroutines and what they yield (YieldInstruction, WaitFor*, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal bool m_done;
        internal object m_waitFor;       // a Coroutine or AsyncOperation being waited on
        internal float m_resumeAt;       // game time (or real time) to wait for
        internal bool m_realtime;
        internal int m_phase;            // 0: after Update, 1: after FixedUpdate, 2: end of frame
        internal int m_lastStepFrame = -1;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Yielding it waits (checked once a frame) while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    // A background operation; yielding it waits until isDone.
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone;
        internal float m_progress;
        Action<AsyncOperation> m_completed;

        public bool isDone => m_isDone;
        public float progress => m_isDone ? 1f : m_progress;
        public int priority { get; set; }
        // Marks the operation done and tells the listeners.
        internal void Complete()
        {
            if (m_isDone) return;
            m_progress = 1f;
            m_isDone = true;
            Action<AsyncOperation> c = m_completed;
            m_completed = null;
            c?.Invoke(this);
        }
    }
}
