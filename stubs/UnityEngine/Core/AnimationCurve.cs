// Stand-in for the Unity engine: AnimationCurve and Keyframe (Hermite interpolation between keys).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        float m_Time, m_Value;
        internal float m_InTangent, m_OutTangent;

        public Keyframe(float time, float value) { m_Time = time; m_Value = value; m_InTangent = 0f; m_OutTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time; m_Value = value; m_InTangent = inTangent; m_OutTangent = outTangent;
        }

        public float time { get => m_Time; set => m_Time = value; }
        public float value { get => m_Value; set => m_Value = value; }
    }

    [Serializable]
    public class AnimationCurve
    {
        readonly List<Keyframe> m_keys = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get => m_keys.ToArray();
            set
            {
                m_keys.Clear();
                if (value != null) m_keys.AddRange(value);
                m_keys.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length => m_keys.Count;
        public Keyframe this[int index] => m_keys[index];

        // Adds a key at its time (none if a key already stands there) and returns its index, or -1.
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));

        /// <summary>
        /// The two-float AddKey builds its key with zero tangents in this stub, where Unity
        /// computes smooth tangents for a key added that way.
        /// </summary>
        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < m_keys.Count && m_keys[i].time < key.time) i++;
            if (i < m_keys.Count && m_keys[i].time == key.time) return -1;
            m_keys.Insert(i, key);
            return i;
        }

        public float Evaluate(float time)
        {
            int n = m_keys.Count;
            if (n == 0) return 0f;
            // Outside the key range the end values hold, as under Unity's default wrap mode; this
            // stub has no other wrap modes.
            if (n == 1 || time <= m_keys[0].time) return m_keys[0].value;
            if (time >= m_keys[n - 1].time) return m_keys[n - 1].value;
            int i = 1;
            while (m_keys[i].time < time) i++;
            Keyframe a = m_keys[i - 1], b = m_keys[i];
            float dt = b.time - a.time;
            float t = (time - a.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
            return h00 * a.value + h10 * dt * a.m_OutTangent + h01 * b.value + h11 * dt * b.m_InTangent;
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
            => new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
    }
}
