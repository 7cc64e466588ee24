// Stand-in for the Unity engine: particle systems. They keep their settings and play state (the
// children too, when asked); no particle is emitted or drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool mPlaying;
        private bool mPaused;

        public bool enableEmission { get; set; } = true;
        public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);
        public float startSize { get; set; } = 1f;
        public int maxParticles { get; set; } = 1000;
        public int particleCount { get { return 0; } }

        public bool isPlaying { get { return mPlaying && !mPaused; } }
        public bool isPaused { get { return mPaused; } }
        public bool isStopped { get { return !mPlaying && !mPaused; } }

        // Acts on this system, and with withChildren on every system below it.
        private void Each(bool withChildren, System.Action<ParticleSystem> act)
        {
            if (!withChildren) { act(this); return; }
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true)) act(ps);
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { Each(withChildren, ps => { ps.mPlaying = true; ps.mPaused = false; }); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Each(withChildren, ps => { ps.mPlaying = false; ps.mPaused = false; }); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { Each(withChildren, ps => { if (ps.mPlaying) ps.mPaused = true; }); }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
    }
}
