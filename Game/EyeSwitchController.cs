/*
 * Blinks the Renderer on the same object by sampling an AnimationCurve against the game clock. The
 * time of the curve's last key sets the loop length. The renderer is shown while the sampled value
 * is at least 0.5 and hidden otherwise. A missing renderer or curve, or a loop length of zero or
 * less, deactivates the object. IsDead keeps the renderer hidden while the object stays active.
 */
using System;

using UnityEngine;

public class EyeSwitchController : MonoBehaviour
{
    /// <summary>
    /// Sampled once per frame. Values of 0.5 or more show the renderer, and the time of the last
    /// key sets how long one loop lasts.
    /// </summary>
    [SerializeField]
    public AnimationCurve EyeSwitchCurve;

    [NonSerialized]
    [HideInInspector]
    private Renderer EyeRender;

    [NonSerialized]
    [HideInInspector]
    private float   EyeTimeTotalLenght;

    [NonSerialized]
    [HideInInspector]
    public bool IsDead;

    /// <summary>
    /// The loop length stays 0 unless a renderer is present and the curve has at least one key. In
    /// that case it is the time of the last key: a curve ending at 3 seconds repeats every 3
    /// seconds. A length of 0 makes Start and Update deactivate the object.
    /// </summary>
    void Awake()
    {
        EyeRender = gameObject.GetComponent<Renderer>();

        EyeTimeTotalLenght = 0.0f;
        if ((null != EyeSwitchCurve) && (null != EyeRender) && (EyeSwitchCurve.length > 0))
        {
            EyeTimeTotalLenght = EyeSwitchCurve[EyeSwitchCurve.length - 1].time;
        }
    }

    void OnEnable()
    {
        // The renderer starts hidden on each activation, so nothing shows until Update samples the
        // curve.
        if (null != EyeRender)
        {
            EyeRender.enabled = false;
        }

    }

    // Use this for initialization
    void Start()
    {
        // Any missing piece, or a loop length that is not positive, makes blinking impossible, so
        // the object is switched off before its first Update.
        if ((null == EyeRender) || (null == EyeSwitchCurve) || (EyeTimeTotalLenght <= 0))
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (EyeTimeTotalLenght <= 0.0f)
        {
            gameObject.SetActive(false);
            return;
        }

        if (null == EyeSwitchCurve)
        {
            gameObject.SetActive(false);
            return;
        }

        if (null == EyeRender)
        {
            gameObject.SetActive(false);
            return;
        }

        // While IsDead is set, the renderer is kept hidden and the curve is not sampled.
        if (IsDead)
        {
            if (EyeRender.enabled)
            {
                EyeRender.enabled = false;
            }
            return;
        }

        // The sample time comes from Time.time rather than from time since activation. With a loop
        // length of 3, a Time.time of 7.5 samples the curve at 1.5. Every instance with the same
        // curve therefore blinks in step.
        float _animationCurTime = Time.time % EyeTimeTotalLenght;
        float _curveSample = EyeSwitchCurve.Evaluate(_animationCurTime);

        // The renderer is only written when its state actually changes, so frames that stay on the
        // same side of 0.5 leave it untouched.
        if (_curveSample >= 0.5)
        {
            if (!EyeRender.enabled)
            {
                EyeRender.enabled = true;
            }
        }
        else
        {
            if (EyeRender.enabled)
            {
                EyeRender.enabled = false;
            }
        }
    }
}
