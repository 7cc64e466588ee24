/*
 * Fades a blur strength in, holds it, then fades it out over a fixed time after the component is
 * enabled. OnEnable records the start time. Each Update turns elapsed and remaining time into a
 * 0..1 factor and scales blurStrength by it. Once durationTime has passed, the component disables
 * itself, and OnDisable sets CurrentStrength back to zero.
 */
using UnityEngine;

/// <summary>
/// 镜头径向模糊: 启用后在durationTime内淡入到blurStrength, 保持, 再淡出, 结束后自己停用.
/// 当前强度在CurrentStrength里, 由径向模糊材质(Hidden/radialBlur)使用.
/// </summary>
public class RadialBlurAgent : MonoBehaviour
{
    public float durationTime = 3f;
    public float blurFadeinTime = 1f;
    public float blurFadeOutTime = 0f;
    public float blurStrength = 0.8f;

    private float mStartTime = 0f;

    public float CurrentStrength { get; private set; }

    void OnEnable()
    {
        mStartTime = Time.time;
        CurrentStrength = 0f;
    }

    void OnDisable()
    {
        CurrentStrength = 0f;
    }

    void Update()
    {
        float passed = Time.time - mStartTime;
        if (passed >= durationTime)
        {
            enabled = false;
            return;
        }

        float remain = durationTime - passed;
        float factor = 1f;
        if (blurFadeinTime > 0f && passed < blurFadeinTime)
        {
            factor = passed / blurFadeinTime;
        }
        if (blurFadeOutTime > 0f && remain < blurFadeOutTime)
        {
            // Min lets the fade-out cut into the fade-in when the two overlap: with duration 3,
            // fade-in 1 and fade-out 2, at passed 0.5 the factor is min(0.5, 2.5/2 = 1.25) = 0.5.
            factor = Mathf.Min(factor, remain / blurFadeOutTime);
        }
        CurrentStrength = blurStrength * factor;
    }
}
