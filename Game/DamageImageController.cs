/*
 * Pooled label variant whose "text" is a sprite name. SetText swaps the UISprite's sprite,
 * reapplies the tint captured at init, and resizes the sprite pixel-perfect.
 */
using UnityEngine;

public class DamageImageController : DamageBaseController
{
    protected UISprite mUILabelAgent;

    public DamageImageController()
        : base()
    {
    }

    protected override void _InitTempleteObj()
    {
        base._InitTempleteObj();
        mUILabelAgent = gameObject.GetComponent<UISprite>();
        SetColor(mUILabelAgent.color);
    }

    public override void SetText(string text)
    {
        base.SetText(text);
        mUILabelAgent.spriteName = text;
        mUILabelAgent.color = mDefaultTintColor;
        mUILabelAgent.MakePixelPerfect();
    }
}
