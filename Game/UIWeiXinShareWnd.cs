/*
 * Controller for the share window: finds UIWeiXinShareWndComp under Anchors and, once found,
 * passes share info on to it.
 */
using UnityEngine;

public class UIWeiXinShareWnd : ViewController
{
	private UIWeiXinShareWndComp mComp;

	public UIWeiXinShareWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
	}

	public override void AddReference()
	{
		base.AddReference();

		mComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWeiXinShareWndComp>();
		AddSubPanel(mComp);
	}

	public void RefreshView(WeiXinShareInfo info)
	{
		if (mComp != null)
		{
			mComp.RefreshView(info);
		}
	}
}
