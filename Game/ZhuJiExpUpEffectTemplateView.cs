/*
 * Exposes scale, alpha and position tweens and a text label.
 */
using UnityEngine;

public class ZhuJiExpUpEffectTemplateView:MonoBehaviour
{
    public TweenScale TwScale;
    public TweenAlpha TwAlpha;
    public TweenPosition TwPos;
    public UILabel LblText;
}
