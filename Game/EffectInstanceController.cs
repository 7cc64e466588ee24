/*
 * Base controller for pooled visual effects. It keeps particle systems and trail renderers in
 * high, common and low tiers, plus an optional root object for the high and low tiers. Optimize
 * destroys the tier that the current render quality does not use, and at low quality it also
 * lowers the particle caps of the common tier. Pause, Resume, StopEmission and Stop act on every
 * particle tier, and ResetEffect prepares the instance for reuse. OnEnable notes whether any
 * trails exist. On discard, DelayDiscardWaitForShutdownTrailEffect shortens those trails and asks
 * for a delay before the instance goes back through DynamicEffectManager.
 */
using System;
using UnityEngine;

public class EffectInstanceController : DynamicObjectInterface
{
    /// <summary>
    /// The root object for the high tier. Optimize detaches and destroys it at low render quality.
    /// </summary>
    [SerializeField]
    public GameObject HighBranch = null;

    /// <summary>
    /// The root object for the low tier. Optimize detaches and destroys it at any quality other
    /// than low.
    /// </summary>
    [SerializeField]
    public GameObject LowBranch = null;

    [SerializeField]
    public ParticleSystem[] mParticleSystemListHigh = null;

    [SerializeField]
    public ParticleSystem[] mParticleSystemListCommon = null;

    [SerializeField]
    public ParticleSystem[] mParticleSystemListLow = null;

    [SerializeField]
    public TrailRenderer[] mTrailRendererListHigh = null;

    /// <summary>
    /// The trail time to restore for each renderer in mTrailRendererListHigh, matched by index.
    /// ResetEffect reads element i for each renderer i, so this array needs at least as many
    /// entries as the renderer list. The same pairing holds for the Common and Low lists below.
    /// </summary>
    [SerializeField]
    public float[] mTrailRendererTimeListHigh = null;

    [SerializeField]
    public TrailRenderer[] mTrailRendererListCommon = null;

    [SerializeField]
    public float[] mTrailRendererTimeListCommon = null;

    [SerializeField]
    public TrailRenderer[] mTrailRendererListLow = null;

    [SerializeField]
    public float[] mTrailRendererTimeListLow = null;

    /// <summary>
    /// Set in OnEnable when any tier has trail renderers. DelayDiscardWaitForShutdownTrailEffect
    /// reads it and clears it, so it only triggers the trail delay once for each activation.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    private bool mNeedDelayProcessTrailEffect = false;

    /// <summary>
    /// Only drops the references held here; destroying the components themselves is left to the
    /// base class and to Unity. base.Destory runs after the fields are cleared.
    /// </summary>
    protected override void Destory()
    {
        HighBranch = null;
        LowBranch = null;
        mParticleSystemListHigh = null;
        mParticleSystemListCommon = null;
        mParticleSystemListLow = null;
        mTrailRendererListHigh = null;
        mTrailRendererTimeListHigh = null;
        mTrailRendererListCommon = null;
        mTrailRendererTimeListCommon = null;
        mTrailRendererListLow = null;
        mTrailRendererTimeListLow = null;
        base.Destory();
    }

    /// <summary>
    /// base.Optimize runs first. At low quality the high tier's particle systems and trails are
    /// destroyed and its time list is dropped; at any other quality the same happens to the low
    /// tier. The arrays are nulled afterwards, so every later loop in this class skips the removed
    /// tier.
    /// </summary>
    public override void Optimize()
    {
        base.Optimize();
        if (RenderQualityManager.IsLowLevel())
        {
            if (null != mParticleSystemListHigh)
            {
                if (mParticleSystemListHigh.Length > 0)
                {
                    for (int i = 0; i < mParticleSystemListHigh.Length; i++)
                    {
                        Component.Destroy(mParticleSystemListHigh[i]);
                    }
                }
                mParticleSystemListHigh = null;
            }

            if (null != mTrailRendererListHigh)
            {
                if (mTrailRendererListHigh.Length > 0)
                {
                    for (int i = 0; i < mTrailRendererListHigh.Length; i++)
                    {
                        Component.Destroy(mTrailRendererListHigh[i]);
                    }
                }
                mTrailRendererListHigh = null;
            }

            if (null != mTrailRendererTimeListHigh)
            {
                mTrailRendererTimeListHigh = null;
            }

            if (null != HighBranch)
            {
                // Detaching first takes the branch out of this effect's hierarchy at once, while
                // Unity's Destroy takes effect later in the frame.
                HighBranch.transform.parent = null;
                Component.Destroy(HighBranch);
                HighBranch = null;
            }
        }
        else
        {
            if (null != mParticleSystemListLow)
            {
                if (mParticleSystemListLow.Length > 0)
                {
                    for (int i = 0; i < mParticleSystemListLow.Length; i++)
                    {
                        Component.Destroy(mParticleSystemListLow[i]);
                    }
                }
                mParticleSystemListLow = null;
            }
            if (null != mTrailRendererListLow)
            {
                if (mTrailRendererListLow.Length > 0)
                {
                    for (int i = 0; i < mTrailRendererListLow.Length; i++)
                    {
                        Component.Destroy(mTrailRendererListLow[i]);
                    }
                }
                mTrailRendererListLow = null;
            }

            if (null != mTrailRendererTimeListLow)
            {
                mTrailRendererTimeListLow = null;
            }

            if (null != LowBranch)
            {
                LowBranch.transform.parent = null;
                Component.Destroy(LowBranch);
                LowBranch = null;
            }
        }

        // At low quality each common particle system's maxParticles is halved and clamped to the
        // range 1 to 100. For example, 300 becomes 150 and is clamped to 100, 50 becomes 25, and 1
        // becomes 0 and is raised to 1. Each call to Optimize halves the value again.
        if (RenderQualityManager.IsLowLevel())
        {
            if (null != mParticleSystemListCommon)
            {
                for (int i = 0; i < mParticleSystemListCommon.Length; i++)
                {
                    mParticleSystemListCommon[i].maxParticles = Mathf.Clamp(mParticleSystemListCommon[i].maxParticles / 2, 1, 100);
                }
            }
        }
    }

    public override bool IsInited
    {
        get
        {
            bool isInit = true;
            isInit = isInit && base.IsInited;

            return isInit;
        }
    }

    /// <summary>
    /// Pauses every tier with Pause(true), so child systems of each listed system are paused as
    /// well.
    /// </summary>
    public void Pause()
    {
        if (null != mParticleSystemListHigh && mParticleSystemListHigh.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListHigh.Length; i++)
            {
                mParticleSystemListHigh[i].Pause(true);
            }
        }

        if (null != mParticleSystemListCommon && mParticleSystemListCommon.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListCommon.Length; i++)
            {
                mParticleSystemListCommon[i].Pause(true);
            }
        }

        if (null != mParticleSystemListLow && mParticleSystemListLow.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListLow.Length; i++)
            {
                mParticleSystemListLow[i].Pause(true);
            }
        }
    }

    /// <summary>
    /// Resumes by calling Play on every tier. Play also starts systems that were stopped rather
    /// than paused.
    /// </summary>
    public void Resume()
    {
        if (null != mParticleSystemListHigh && mParticleSystemListHigh.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListHigh.Length; i++)
            {
                mParticleSystemListHigh[i].Play();
            }
        }
        if (null != mParticleSystemListCommon && mParticleSystemListCommon.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListCommon.Length; i++)
            {
                mParticleSystemListCommon[i].Play();
            }
        }

        if (null != mParticleSystemListLow && mParticleSystemListLow.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListLow.Length; i++)
            {
                mParticleSystemListLow[i].Play();
            }
        }
    }

    /// <summary>
    /// Turns off emission on every tier while leaving particles already alive in place. ResetEffect
    /// turns emission back on.
    /// </summary>
    public void StopEmission()
    {
        if (null != mParticleSystemListHigh && mParticleSystemListHigh.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListHigh.Length; i++)
            {
                mParticleSystemListHigh[i].enableEmission = false;
            }
        }
        if (null != mParticleSystemListCommon && mParticleSystemListCommon.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListCommon.Length; i++)
            {
                mParticleSystemListCommon[i].enableEmission = false;
            }
        }
        if (null != mParticleSystemListLow && mParticleSystemListLow.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListLow.Length; i++)
            {
                mParticleSystemListLow[i].enableEmission = false;
            }
        }
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        // Calls Stop on every tier without clearing, so particles already alive are not removed by
        // this method.
        if (null != mParticleSystemListHigh && mParticleSystemListHigh.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListHigh.Length; i++)
            {
                mParticleSystemListHigh[i].Stop();
            }
        }

        if (null != mParticleSystemListCommon && mParticleSystemListCommon.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListCommon.Length; i++)
            {
                mParticleSystemListCommon[i].Stop();
            }
        }

        if (null != mParticleSystemListLow && mParticleSystemListLow.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListLow.Length; i++)
            {
                mParticleSystemListLow[i].Stop();
            }
        }
    }



    #region 供外部使用


    /// <summary>
    /// Left empty, so GetObject's initialization step does nothing beyond what IsInited reports
    /// from the base class.
    /// </summary>
    public override void Init()
    {
        
    }

    /// <summary>
    /// Prepares the instance for reuse. For each particle system, emission is turned back on,
    /// undoing StopEmission; the particles are cleared, then the system is stopped, both including
    /// children, so the next activation starts empty. Each trail renderer gets back its stored time
    /// from the matching time list, undoing the -1 set by DelayDiscardWaitForShutdownTrailEffect.
    /// </summary>
    public virtual void ResetEffect()
    {
        if (null != mParticleSystemListHigh && mParticleSystemListHigh.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListHigh.Length; i++)
            {
                mParticleSystemListHigh[i].enableEmission = true;

                mParticleSystemListHigh[i].Clear(true);
                mParticleSystemListHigh[i].Stop(true);
            }
        }

        if (null != mParticleSystemListCommon && mParticleSystemListCommon.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListCommon.Length; i++)
            {
                mParticleSystemListCommon[i].enableEmission = true;

                mParticleSystemListCommon[i].Clear(true);
                mParticleSystemListCommon[i].Stop(true);
            }
        }

        if (null != mParticleSystemListLow && mParticleSystemListLow.Length > 0)
        {
            for (int i = 0; i < mParticleSystemListLow.Length; i++)
            {
                // Only the low tier checks each element for null before using it.
                if (null != mParticleSystemListLow[i])
                {
                    mParticleSystemListLow[i].enableEmission = true;

                    mParticleSystemListLow[i].Clear(true);
                    mParticleSystemListLow[i].Stop(true);
                }
            }
        }

        // Trail times are restored only when both the renderer list and its time list are present.
        // A tier that Optimize has nulled is skipped.
        if (null != mTrailRendererListHigh && null != mTrailRendererTimeListHigh)
        {
            if (mTrailRendererListHigh.Length > 0)
            {
                for (int i = 0; i < mTrailRendererListHigh.Length; i++)
                {
                    mTrailRendererListHigh[i].time = mTrailRendererTimeListHigh[i];
                }
            }
        }

        if (null != mTrailRendererListCommon && null != mTrailRendererTimeListCommon)
        {
            if (mTrailRendererListCommon.Length > 0)
            {
                for (int i = 0; i < mTrailRendererListCommon.Length; i++)
                {
                    mTrailRendererListCommon[i].time = mTrailRendererTimeListCommon[i];
                }
            }
        }

        if (null != mTrailRendererListLow && null != mTrailRendererTimeListLow)
        {
            if (mTrailRendererListLow.Length > 0)
            {
                for (int i = 0; i < mTrailRendererListLow.Length; i++)
                {
                    mTrailRendererListLow[i].time = mTrailRendererTimeListLow[i];
                }
            }
        }
    }


    /// <summary>
    /// Forwards the delay to SetDestoryTimeDelay and returns its result unchanged.
    /// DynamicEffectManager.PlayEffectOnce calls this after activating the instance.
    /// </summary>
    public uint PlayEffectOnce(float StopDelayTime = 1.0f)
    {
        return SetDestoryTimeDelay(StopDelayTime);
    }
    #endregion

    #region 内部逻辑

    // 激活的时候检测是否需要处理拖尾
    void OnEnable()
    {
        // The flag is cleared first so a value left from an earlier life in the pool is not
        // reused. The first tier found with at least one trail renderer sets the flag and returns,
        // because one tier is enough to ask for the delay.
        mNeedDelayProcessTrailEffect = false;

        if (null != mTrailRendererListHigh)
        {
            if (mTrailRendererListHigh.Length > 0)
            {
                mNeedDelayProcessTrailEffect = true;
                return;
            }
        }

        if (null != mTrailRendererListCommon)
        {
            if (mTrailRendererListCommon.Length > 0)
            {
                mNeedDelayProcessTrailEffect = true;
                return;
            }
        }

        if (null != mTrailRendererListLow)
        {
            if (mTrailRendererListLow.Length > 0)
            {
                mNeedDelayProcessTrailEffect = true;
                return;
            }
        }
    }

    /// <summary>
    /// Reading this property has side effects. If the flag is set, every trail renderer in every
    /// remaining tier gets time -1, and the result is 1 if any tier had at least one trail;
    /// otherwise it is 0. For example, with the flag set and two common trails, both get time -1
    /// and 1 is returned. Because the flag is then cleared, a second read before the next OnEnable
    /// returns 0 and changes nothing.
    /// </summary>
    protected uint DelayDiscardWaitForShutdownTrailEffect
    {
        get
        {
            uint _returnTime = 0;

            if (mNeedDelayProcessTrailEffect)
            {
                if (null != mTrailRendererListHigh)
                {
                    if (mTrailRendererListHigh.Length > 0)
                    {
                        for (int i = 0; i < mTrailRendererListHigh.Length; i++)
                        {
                            mTrailRendererListHigh[i].time = -1;
                        }
                        _returnTime = 1;
                    }
                }

                if (null != mTrailRendererListCommon)
                {
                    if (mTrailRendererListCommon.Length > 0)
                    {
                        for (int i = 0; i < mTrailRendererListCommon.Length; i++)
                        {
                            mTrailRendererListCommon[i].time = -1;
                        }
                        _returnTime = 1;
                    }
                }

                if (null != mTrailRendererListLow)
                {
                    if (mTrailRendererListLow.Length > 0)
                    {
                        for (int i = 0; i < mTrailRendererListLow.Length; i++)
                        {
                            mTrailRendererListLow[i].time = -1;
                        }
                        _returnTime = 1;
                    }
                }
            }

            // Cleared on every read, whether or not any trails were found.
            mNeedDelayProcessTrailEffect = false;

            return _returnTime;
        }
    }

    /// <summary>
    /// A nonzero delay sets AutoSystemDelayDiscardIsTurnOn and then passes the delay to
    /// RegisterDelayDiscard. A zero delay discards at once. The getter has already cleared the
    /// flag, so if this runs again before the next OnEnable, it takes the immediate path.
    /// </summary>
    protected override void ProcessDiscard()
    {
        uint _delayTime = DelayDiscardWaitForShutdownTrailEffect;
        if (_delayTime > 0)
        {
            AutoSystemDelayDiscardIsTurnOn = true;
            RegisterDelayDiscard(_delayTime);
        }
        else
        {
            DynamicEffectManager.Instance.Discard<EffectInstanceController>(this);
        }
    }
    #endregion
}
