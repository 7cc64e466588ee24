/*
 * A singleton that fetches and returns animator effect instances by wrapping DynamicEffectManager.
 * The wrapped manager does the low-quality name mapping, the pool access, Init and the tracking by
 * UniqueID. This layer adds the component when the pooled object lacks it, and it deactivates the
 * object in both directions.
 */
using UnityEngine;

public class AnimatorEffectManager : iMemoryEventInterface
{
    private static AnimatorEffectManager _mInstance = null;

    /// <summary>
    /// Returns null when DynamicEffectManager yields nothing. Otherwise the instance comes back
    /// inactive and initialized, so the caller must position it and call SetActive(true) itself.
    /// </summary>
    public AnimatorEffectInstanceController GetObject(string prefabName, ResType _resType)
    {
        AnimatorEffectInstanceController _controller = DynamicEffectManager.Instance.GetObject<AnimatorEffectInstanceController>(prefabName, _resType);
        if (null == _controller)
        {
            return null;
        }

        AnimatorEffectInstanceController _animatorController = _controller.GetComponent<AnimatorEffectInstanceController>();
        if (null == _animatorController)
        {
            // This covers an object found on the controller's GameObject without an
            // AnimatorEffectInstanceController component: one is added there so the caller always
            // gets this type back.
            _animatorController = _controller.gameObject.AddComponent<AnimatorEffectInstanceController>();
        }

        if (_animatorController.gameObject.activeSelf)
        {
            _animatorController.gameObject.SetActive(false);
        }

        if (false == _animatorController.IsInited)
        {
            _animatorController.Init();
        }

        return _animatorController;
    }

    /// <summary>
    /// A null object, or one without an AnimatorEffectInstanceController, is silently ignored and
    /// is not returned to any pool.
    /// </summary>
    public void Discard(GameObject _obj)
    {
        if (null == _obj)
        {
            return;
        }

        AnimatorEffectInstanceController _controller = _obj.GetComponent<AnimatorEffectInstanceController>();
        if (null == _controller)
        {
            return;
        }

        Discard(_controller);
    }

    /// <summary>
    /// Deactivating first triggers AnimatorEffectInstanceController.OnDisable, which resets the
    /// animator speeds. DynamicEffectManager then resets particles, rotation and scale, drops the
    /// instance from its tracking table and hands it to the pool.
    /// </summary>
    public void Discard(AnimatorEffectInstanceController _controller)
    {
        if (null == _controller)
        {
            return;
        }
        if (_controller.gameObject.activeSelf)
        {
            _controller.gameObject.SetActive(false);
        }

        DynamicEffectManager.Instance.Discard<AnimatorEffectInstanceController>(_controller);
    }

    /// <summary>
    /// The single instance is created on the first read of this property and reused afterwards.
    /// </summary>
    public static AnimatorEffectManager Instance
    {
        get
        {
            if (null == _mInstance)
            {
                _mInstance = new AnimatorEffectManager();
            }

            return _mInstance;
        }
    }

    public void Init()
    {

    }
}
