/*
 * Runs pooled effects whose motion comes from Animator components. The animators are held in three
 * tiers: high, common and low. Optimize destroys the tier that the current render quality does not
 * use, then lets the base class trim its particles and trails. EffectSpeed writes one playback
 * speed to every animator still held, and OnDisable puts them all back to 1. ProcessDiscard
 * shortens any trails and waits if needed, then returns the instance through AnimatorEffectManager
 * rather than the base class's DynamicEffectManager path.
 */
using UnityEngine;

public class AnimatorEffectInstanceController : EffectInstanceController
{
    [SerializeField]
    public Animator[] mAnimatorHigh = null;

    [SerializeField]
    public Animator[] mAnimatorCommon = null;

    [SerializeField]
    public Animator[] mAnimatorLow = null;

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
    /// At low render quality the high tier's Animator components are destroyed; at any other
    /// quality the low tier's are. The common tier is kept either way. The tier's array is set to
    /// null afterwards, so the null checks in EffectSpeed and OnDisable skip it from then on.
    /// base.Optimize runs last, so the particle and trail trimming happens after the animators are
    /// gone.
    /// </summary>
    public override void Optimize()
    {
        if (RenderQualityManager.IsLowLevel())
        {
            if (null != mAnimatorHigh)
            {
                if (mAnimatorHigh.Length > 0)
                {
                    for (int i = 0; i < mAnimatorHigh.Length; i++)
                    {
                        Animator.Destroy(mAnimatorHigh[i]);
                    }
                }
                mAnimatorHigh = null;
            }
        }
        else
        {
            if (null != mAnimatorLow)
            {
                if (mAnimatorLow.Length > 0)
                {
                    for (int i = 0; i < mAnimatorLow.Length; i++)
                    {
                        Animator.Destroy(mAnimatorLow[i]);
                    }
                }
                mAnimatorLow = null;
            }
        }

        base.Optimize();
    }

    #region 供外部使用

    public override void Init()
    {
    }
    #endregion

    #region 内部逻辑

    /// <summary>
    /// Deactivation happens on every discard through AnimatorEffectManager. Resetting each
    /// remaining animator to speed 1 here means a speed set through EffectSpeed does not carry over
    /// into the next use of the pooled instance.
    /// </summary>
    public void OnDisable()
    {
        if (null != mAnimatorHigh && mAnimatorHigh.Length > 0)
        {
            for (int i = 0; i < mAnimatorHigh.Length; i++)
            {
                mAnimatorHigh[i].speed = 1;
            }
        }

        if (null != mAnimatorCommon && mAnimatorCommon.Length > 0)
        {
            for (int i = 0; i < mAnimatorCommon.Length; i++)
            {
                mAnimatorCommon[i].speed = 1;
            }
        }

        if (null != mAnimatorLow && mAnimatorLow.Length > 0)
        {
            for (int i = 0; i < mAnimatorLow.Length; i++)
            {
                mAnimatorLow[i].speed = 1;
            }
        }
    }

    /// <summary>
    /// Write-only: the value goes to every animator in all three tiers. A tier removed by Optimize
    /// is null and is skipped, so only the animators that survive for this quality level are
    /// changed.
    /// </summary>
    public float EffectSpeed
    {
        set
        {
            if (null != mAnimatorHigh && mAnimatorHigh.Length > 0)
            {
                for (int i = 0; i < mAnimatorHigh.Length; i++)
                {
                    mAnimatorHigh[i].speed = value;
                }
            }

            if (null != mAnimatorCommon && mAnimatorCommon.Length > 0)
            {
                for (int i = 0; i < mAnimatorCommon.Length; i++)
                {
                    mAnimatorCommon[i].speed = value;
                }
            }

            if (null != mAnimatorLow && mAnimatorLow.Length > 0)
            {
                for (int i = 0; i < mAnimatorLow.Length; i++)
                {
                    mAnimatorLow[i].speed = value;
                }
            }
        }
    }


    /// <summary>
    /// Reading DelayDiscardWaitForShutdownTrailEffect has side effects: it shortens every trail and
    /// clears the trail flag. It returns 1 only if trails were found since the last OnEnable. With
    /// a delay, the AutoSystemDelayDiscardIsTurnOn flag is set before RegisterDelayDiscard is
    /// called. With no delay, the instance goes back at once through AnimatorEffectManager, which
    /// deactivates it and forwards it to DynamicEffectManager.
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
            AnimatorEffectManager.Instance.Discard(this);
        }
    }
    #endregion

}
