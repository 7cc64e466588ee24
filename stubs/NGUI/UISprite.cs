// Stand-in for the NGUI toolkit: UIBasicSprite, UISprite, UITexture, UIAtlas, UISpriteData and UIFont:
// sprite name, atlas, fill, flip and textures are kept and read back; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected bool mInvert = false;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public virtual Type type { get { return mType; } set { if (mType != value) { mType = value; MarkAsChanged(); } } }
	public FillDirection fillDirection { get { return mFillDirection; } set { if (mFillDirection != value) { mFillDirection = value; MarkAsChanged(); } } }
	public float fillAmount
	{
		get { return mFillAmount; }
		set { float v = Mathf.Clamp01(value); if (mFillAmount != v) { mFillAmount = v; MarkAsChanged(); } }
	}
	public bool invert { get { return mInvert; } set { if (mInvert != value) { mInvert = value; MarkAsChanged(); } } }
	public Flip flip { get { return mFlip; } set { if (mFlip != value) { mFlip = value; MarkAsChanged(); } } }
}

public class UISpriteData
{
	public string name = "Sprite";
	public int x, y, width, height;
	public int borderLeft, borderRight, borderTop, borderBottom;
	public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
	// An atlas holds one blank material, as a renderer does (the grey and white copies take its properties).
	[SerializeField] Material material = new Material((Shader)null);
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public Material spriteMaterial { get { return material; } set { material = value; } }

	public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value; } }

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData s in mSprites)
			if (s.name == name) return s;
		return null;
	}
}

public class UIFont : MonoBehaviour
{
	[SerializeField] Material mMat;
	[SerializeField] int mSize = 16;

	public Material material { get { return mMat; } set { mMat = value; } }
	public int defaultSize { get { return mSize; } set { mSize = value; } }
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } }
	}

	/// <summary>The named sprite's data in the atlas, or null when the atlas has none by that name.</summary>
	public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

	public bool isValid { get { return GetAtlasSprite() != null; } }

	/// <summary>Sizes a simple or filled sprite to its atlas sprite's size plus padding.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp == null || (mType != Type.Simple && mType != Type.Filled)) return;
		SetDimensions(sp.width + sp.paddingLeft + sp.paddingRight, sp.height + sp.paddingTop + sp.paddingBottom);
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Shader mShader;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	/// <summary>The game's own addition: when set, the texture is unloaded when the widget is destroyed.</summary>
	public bool mbReleaseResWhenDestroyManualFlag;

	public Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
	}

	public Material material { get { return mMat; } set { if (mMat != value) { mMat = value; MarkAsChanged(); } } }

	public Shader shader
	{
		get { return mShader != null ? mShader : (mMat != null ? mMat.shader : null); }
		set { if (mShader != value) { mShader = value; MarkAsChanged(); } }
	}

	public Rect uvRect { get { return mRect; } set { if (mRect != value) { mRect = value; MarkAsChanged(); } } }

	/// <summary>Sizes the widget to the texture's pixel size.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex == null) return;
		SetDimensions(Mathf.RoundToInt(tex.width * mRect.width), Mathf.RoundToInt(tex.height * mRect.height));
	}

	protected virtual void OnDestroy()
	{
		if (mbReleaseResWhenDestroyManualFlag && mTexture != null)
		{
			Resources.UnloadAsset(mTexture);
			mTexture = null;
		}
	}
}
