// Stand-in for the Unity engine: Mecanim's Animator and the legacy Animation component. They keep the
// state and parameters the game sets and read them back; a state's time advances with game time
// (a state without a clip lasts one second, as an empty state does); no pose is computed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string mName;

        public float normalizedTime { get; internal set; }

        // Matches the state's short name or its full path (layer name, dot, state name).
        public bool IsName(string name)
        {
            if (string.IsNullOrEmpty(mName) || string.IsNullOrEmpty(name)) return false;
            return name == mName || name.EndsWith("." + mName);
        }
    }

    public class Animator : Behaviour
    {
        // An empty state (no motion) plays for one second per loop.
        private const float StateLength = 1f;

        private readonly Dictionary<int, int> mInts = new Dictionary<int, int>();
        private string mState;
        private float mNormalizedAtMark;
        private float mTimeMark;
        private float mSpeed = 1f;

        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public float speed
        {
            get { return mSpeed; }
            set { Mark(); mSpeed = value; }
        }

        private float NormalizedTime
        {
            get { return mNormalizedAtMark + (Time.time - mTimeMark) * mSpeed / StateLength; }
        }

        private void Mark()
        {
            mNormalizedAtMark = NormalizedTime;
            mTimeMark = Time.time;
        }

        // CRC-32 of the name, as the engine hashes state and parameter names.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        // A negative infinity time keeps the current time when the same state is played again, and
        // starts a new state from 0.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            string shortName = stateName != null && stateName.Contains(".") ? stateName.Substring(stateName.LastIndexOf('.') + 1) : stateName;
            float start = float.IsNegativeInfinity(normalizedTime) ? (shortName == mState ? NormalizedTime : 0f) : normalizedTime;
            mState = shortName;
            mNormalizedAtMark = start;
            mTimeMark = Time.time;
        }

        public void CrossFade(string stateName, float transitionDuration) { CrossFade(stateName, transitionDuration, -1, float.NegativeInfinity); }

        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
        {
            Play(stateName, layer, normalizedTime);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { mName = mState, normalizedTime = mState == null ? 0f : NormalizedTime };
        }

        public void SetInteger(int id, int value) { mInts[id] = value; }
        public void SetInteger(string name, int value) { mInts[StringToHash(name)] = value; }
        public int GetInteger(int id) { int v; return mInts.TryGetValue(id, out v) ? v : 0; }
    }

    public class AnimationState
    {
        internal float mStartTime;
        internal bool mPlaying;

        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float speed { get; set; } = 1f;

        internal bool IsPlaying(WrapMode wrap)
        {
            if (!mPlaying) return false;
            if (wrap != WrapMode.Loop && wrap != WrapMode.PingPong && wrap != WrapMode.ClampForever
                && (Time.time - mStartTime) * Mathf.Abs(speed) >= length)
                mPlaying = false;
            return mPlaying;
        }
    }

    // The legacy animation component: a set of named clip states; Play starts one and stops the others.
    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> mStates = new List<AnimationState>();
        private AnimationClip mClip;

        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        // The default clip; it is also a state named after it.
        public AnimationClip clip
        {
            get { return mClip; }
            set { mClip = value; if (value != null) State(value.name, value); }
        }

        // The named state; one that the asset does not hold is made blank on first use (no clip,
        // so it lasts no time).
        public AnimationState this[string name] { get { return State(name, null); } }

        private AnimationState State(string name, AnimationClip clip)
        {
            AnimationState state = mStates.Find(s => s.name == name);
            if (state == null)
            {
                state = new AnimationState { name = name };
                mStates.Add(state);
            }
            if (clip != null) state.clip = clip;
            return state;
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in mStates)
                    if (s.IsPlaying(wrapMode)) return true;
                return false;
            }
        }

        public bool Play() { return mClip != null && Play(mClip.name); }

        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            foreach (AnimationState s in mStates) s.mPlaying = false;
            target.mPlaying = true;
            target.mStartTime = Time.time;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in mStates) s.mPlaying = false;
        }

        public void Rewind()
        {
            foreach (AnimationState s in mStates) s.mStartTime = Time.time;
        }

        public IEnumerator GetEnumerator() { return mStates.GetEnumerator(); }
    }
}
