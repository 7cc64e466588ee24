/*
 * Pooled label variant that shows text on a UILabel found on the root or on its "TextProfab"
 * child. Reset also restores the label's original color.
 */
using UnityEngine;

public class DamageTextBaseController : DamageBaseController
{
    protected UILabel mUILabelAgent;

    public DamageTextBaseController()
        : base()
    {
    }

    protected override void _InitTempleteObj()
    {
        base._InitTempleteObj();
        mUILabelAgent = gameObject.GetComponent<UILabel>();
        if (null == mUILabelAgent)
        {
            mUILabelAgent = gameObject.transform.Find("TextProfab").GetComponent<UILabel>();
        }
        // The prefab's label color becomes the tint that Reset reapplies.
        SetColor(mUILabelAgent.color);
    }

    /// <summary>
    /// Hides the base Discard instead of overriding it, so the base auto-discard timer calls the
    /// base version. Both versions go to DamageTextWnd.Discard.
    /// </summary>
    public new virtual void Discard()
    {
        DamageTextWnd.Instance.Discard(this);
    }

    public override void SetText(string text)
    {
        base.SetText(text);
        mUILabelAgent.text = text;
    }

    public override void Reset()
    {
        base.Reset();
        mUILabelAgent.color = mDefaultTintColor;
        mTweenPositionAgent.from = new Vector3(from.x, from.y, from.z);
        mTweenPositionAgent.to = new Vector3(to.x, to.y, to.z);
    }
}
