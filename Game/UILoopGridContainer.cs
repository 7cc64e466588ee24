/*
 * A UIGrid that keeps handles to the UICenterOnChild and UIWrapContent on its own GameObject.
 * RequireComponent makes Unity add both components, Init looks them up once, and each getter looks
 * again whenever its handle is still null.
 */
using UnityEngine;

[RequireComponent (typeof(UICenterOnChild))]
[RequireComponent (typeof(UIWrapContent))]
public class UILoopGridContainer :UIGrid
{
	public GameObject Template;
    /// <summary>
    /// 中心的缩放值
    /// </summary>
    public float ScaleEpsilon = 0.6f;
    /// <summary>
    /// 中心的透明度
    /// </summary>
    public float AlphaEpsilon = 0.8f;
    /// <summary>
    /// Scale vector for the centred item with z fixed at 1; for example, 0.6 gives (0.6, 0.6, 1).
    /// </summary>
    public Vector3 ScaleEpsilonVect
    {
        get
        {
            return new Vector3(ScaleEpsilon, ScaleEpsilon, 1.0f);
        }
    }
	private UICenterOnChild mCenterOnChild;
	public UICenterOnChild CenterOnChild {
		get {
			if(mCenterOnChild == null)
			{
				FindCenterOnChild();
			}
			return mCenterOnChild; 
		}
	}

	private UIWrapContent mWrapContent;
	public UIWrapContent WrapContent
	{
		get {
			if(mWrapContent == null)
			{
				FindWrapContent();
			}
			return mWrapContent; 
		}
	}

	protected virtual void Init()
	{
		base.Init();
		FindCenterOnChild();
		FindWrapContent();
	}

	protected void FindCenterOnChild()
	{
		mCenterOnChild = gameObject.GetComponent<UICenterOnChild> ();
	}

	protected void FindWrapContent()
	{
		mWrapContent = gameObject.GetComponent<UIWrapContent> ();
	}
}
