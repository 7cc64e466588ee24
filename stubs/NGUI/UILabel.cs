// Stand-in for the NGUI toolkit: UILabel, a text widget that keeps its text, font, size, effects and
// gradient and reads them back; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Vector2 mEffectDistance = Vector2.one;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;
	[SerializeField] bool mEncoding = true;

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null) value = "";
			if (mText == value) return;
			mText = value;
			MarkAsChanged();
		}
	}

	public UIFont bitmapFont { get { return mFont; } set { if (mFont != value) { mFont = value; MarkAsChanged(); } } }
	public int fontSize { get { return mFontSize; } set { value = Mathf.Clamp(value, 0, 256); if (mFontSize != value) { mFontSize = value; MarkAsChanged(); } } }
	public Effect effectStyle { get { return mEffectStyle; } set { if (mEffectStyle != value) { mEffectStyle = value; MarkAsChanged(); } } }
	public Color effectColor { get { return mEffectColor; } set { if (mEffectColor != value) { mEffectColor = value; MarkAsChanged(); } } }
	public Vector2 effectDistance { get { return mEffectDistance; } set { if (mEffectDistance != value) { mEffectDistance = value; MarkAsChanged(); } } }
	public Overflow overflowMethod { get { return mOverflow; } set { if (mOverflow != value) { mOverflow = value; MarkAsChanged(); } } }
	public bool applyGradient { get { return mApplyGradient; } set { if (mApplyGradient != value) { mApplyGradient = value; MarkAsChanged(); } } }
	public Color gradientTop { get { return mGradientTop; } set { if (mGradientTop != value) { mGradientTop = value; MarkAsChanged(); } } }
	public Color gradientBottom { get { return mGradientBottom; } set { if (mGradientBottom != value) { mGradientBottom = value; MarkAsChanged(); } } }
	public int spacingX { get { return mSpacingX; } set { if (mSpacingX != value) { mSpacingX = value; MarkAsChanged(); } } }
	public int spacingY { get { return mSpacingY; } set { if (mSpacingY != value) { mSpacingY = value; MarkAsChanged(); } } }
	/// <summary>Whether [RRGGBB] and [url=...] symbols in the text are read as markup.</summary>
	public bool supportEncoding { get { return mEncoding; } set { if (mEncoding != value) { mEncoding = value; MarkAsChanged(); } } }

	/// <summary>The url of the [url=...][/url] span under a world position. With no glyph metrics the
	/// printed text is taken as spread evenly over the label's width, left to right.</summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		if (!mEncoding || string.IsNullOrEmpty(mText)) return null;
		Vector3 local = transform.InverseTransformPoint(worldPos);
		Vector3[] c = localCorners;
		if (local.x < c[0].x || local.x > c[2].x || local.y < c[0].y || local.y > c[2].y) return null;
		string printed = NGUIText.StripSymbols(mText);
		if (printed.Length == 0) return null;
		int target = Mathf.Clamp(Mathf.FloorToInt((local.x - c[0].x) / Mathf.Max(1, mWidth) * printed.Length), 0, printed.Length - 1);

		// Walk the markup, counting printed characters, to find the url open at that character.
		int count = 0;
		string url = null;
		for (int i = 0; i < mText.Length; )
		{
			if (mText[i] == '[')
			{
				int close = mText.IndexOf(']', i);
				if (close > 0)
				{
					string inner = mText.Substring(i + 1, close - i - 1);
					if (inner.StartsWith("url=")) { url = inner.Substring(4); i = close + 1; continue; }
					if (inner == "/url") { url = null; i = close + 1; continue; }
					if (NGUIText.StripSymbols(mText.Substring(i, close - i + 1)).Length == 0) { i = close + 1; continue; }
				}
			}
			if (count == target) return url;
			++count;
			++i;
		}
		return null;
	}
}
