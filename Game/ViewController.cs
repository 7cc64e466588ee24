/*
 * Drives one UI window: it registers with AllWndInstance, and the window manager's
 * CallbackActiveWnd, CallbackDeactiveWnd and CallbackDestoryWnd lead to Open, Close and Destroy.
 * Open activates the root, rebuilds the sub-panel list through the virtual AddReference and
 * AddEventListener hooks, then shows only the sub-panel whose PanelIndex equals CurrPanelIndex;
 * Close removes listeners and references, hides, and deactivates the root. A child window is
 * tracked in _child and points back through _parentControl, and Back closes the child and reshows
 * this window when opening the child had hidden it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 用于消息处理
/// </summary>
public class ViewController : iWndInterface
{
	public GameObject WndRootGameobject;
	private UIWndManageComp mWndManageComp;
	/// <summary>
	/// Shared by all controllers; its Owner tells which controller currently holds it, checked in
	/// CloseChild.
	/// </summary>
	public static UITopTitleComp TopTitleComp; //顶部标题
	private List<BaseSubPanelComp> _subPanelCompList = new List<BaseSubPanelComp>();

	public int CurrPanelIndex;

	private ViewController _parentControl;
	protected WndModuleDefine.WNDMODULE _child;
	/// <summary>
	/// Set to 1 when this window was hidden for a child, telling Back to Show it again.
	/// </summary>
	private int _openChildType;

	private bool _isOpened;
	/// <summary>
	/// True only when Open turned the joystick off, so Close turns it back on only in that case.
	/// </summary>
	private bool _doCloseJoyStick;

	public ViewController(WndModuleDefine.WNDMODULE module, string wndName, string prefabName) : base(module)
	{
		Init(prefabName);
	}

	public ViewController(string moduleName, string prefabName) : base(moduleName)
	{
		Init(prefabName);
	}

	public List<BaseSubPanelComp> SubPanelCompList 
	{
		get
		{
			return _subPanelCompList;
		}
	}

	/// <summary>
	/// Reads mWndModule set by the base constructor, so it must run after base(module) or
	/// base(moduleName).
	/// </summary>
	private void Init(string prefabName)
	{
		WndName = mWndModule.ToString();
		PrefabResName = prefabName;
		AllWndInstance.Instance._RegWinController(mWndModule, this);
	}

	public virtual void Open()
	{
		// Only windows without a parent change the joystick state.
		if (_parentControl == null)
		{
			if (JoyStickManager.Instance.SetJoyStickActive((int)mWndModule, false))
			{
				_doCloseJoyStick = true;
			}
		}

		if (!WndRootGameobject.activeInHierarchy)
		{
			WndRootGameobject.SetActive(true);
		}

		// Cleared before AddReference and AddEventListener run, so sub-panels added through
		// AddSubPanel during those hooks get PanelIndex values from 0 and SwitchSubPanel sees
		// them.
		_subPanelCompList.Clear();
		AddReference();
		AddEventListener();
		SwitchSubPanel();
		BackgroundRenderDAL.Instance.OpenWin((int)mWndModule);
		WinCloseDAL.Instance.OpenWin((int)mWndModule);
		_isOpened = true;
        DoActionAfterOpen();
        // UIWndManageComp is attached on first open when the prefab has none.
        if (WndRootGameobject != null)
        {
            mWndManageComp = WndRootGameobject.GetComponent<UIWndManageComp>();
            if (mWndManageComp == null)
            {
                mWndManageComp = WndRootGameobject.AddComponent<UIWndManageComp>();
            }
        }
	}

	protected void _EndWinShadeIn()
	{
		_SetWinShader(1f);
	}
	
	private void _SetWinShader(float value)
	{
		if (WndRootGameobject == null)
		{
			return;
		}
		
		UIPanel panel = WndRootGameobject.transform.GetComponent<UIPanel>();
		panel.alpha = value;
	}
	
	/// <summary>
	/// Start and end scale are both Vector3.one, so the object is not resized; the 0.5 second run
	/// only drives _SetWinShader and the end callback.
	/// </summary>
	private void _StartWinShadOut()
	{
		UIScaleItem scaleItem = UIScaleItem.Get(WndRootGameobject);
		scaleItem.OnScaleIng = _SetWinShader;
		scaleItem.OnScaleEnd = _EndWinShadOut;
		scaleItem.StartScale(Vector3.one, Vector3.one, 0.5f);
	}
	
	private void _EndWinShadOut()
	{
		_SetWinShader(1f);
	}
	
	private void _StartWinShadOutForClose()
	{
		UIScaleItem scaleItem = UIScaleItem.Get(WndRootGameobject);
		scaleItem.OnScaleIng = _SetWinShader;
		scaleItem.OnScaleEnd = _EndWinShadOutForClose;
		scaleItem.StartScale(Vector3.one, Vector3.one, 0.5f);
	}
	
	/// <summary>
	/// Hides every sub-panel, not only the current one, then clears the list and deactivates the
	/// root.
	/// </summary>
	private void _EndWinShadOutForClose()
	{
		_SetWinShader(1f);
		
		for(int i = 0; i < _subPanelCompList.Count; i++)
		{
			BaseSubPanelComp panelComp = _subPanelCompList[i];
			panelComp.Hide();
			if (panelComp.luaHook)
			{
				panelComp.luaHook.AfterHide();
			}
		}
		_subPanelCompList.Clear();
		
		if (WndRootGameobject != null && WndRootGameobject.activeInHierarchy) 
		{
			WndRootGameobject.SetActive(false);
		}
	}

	public virtual void Close()
	{
		if (_parentControl == null)
		{
			if (_doCloseJoyStick)
			{
				JoyStickManager.Instance.SetJoyStickActive((int)mWndModule, true);
			}
		}
		_doCloseJoyStick = false;
		_parentControl = null;
		
		// Pooled items are discarded before the pool processes its discards, so they are handled
		// within the same Close.
		for(int i = 0; i < _items.Count; i++)
		{
			NGUIGameObjectPoolManager.Instance.Discard(_items[i]);
		}
		_items.Clear();
		
		NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
		// Listeners and references are removed in the reverse of Open's add order, before Hide.
		DeleteEventListener();
		DeleteReference();
		Hide();
		_EndWinShadOutForClose();
	}

 	public virtual void Destroy()
    {
        // The root is nulled so the next CallbackActiveWnd fetches a new one from the window
        // manager.
        cWndManager.Instance.DiscardWndTryKeepInMemory(WndRootGameobject);
        WndRootGameobject = null;
        cWndManager.Instance.ReleaseMemoryImmediately ();
    }

	public virtual void AddReference()
	{}

	public virtual void AddEventListener()
	{}

	public virtual void DeleteReference()
	{}

	public virtual void DeleteEventListener()
	{}

	public virtual void DoActionAfterOpen()
	{}

	public void AddSubPanel(BaseSubPanelComp comp)
	{
		// PanelIndex follows add order: the first panel gets 0, the next 1, and so on.
		comp.PanelIndex = _subPanelCompList.Count;
		comp.Controller = this;
		_subPanelCompList.Add(comp);
	}

	public virtual void Hide()
	{
        // Set even when there are no sub-panels.
        UIFrameCheck.UIProcessFlag = true;	
		if(_subPanelCompList.Count == 0)
		{
			return;
		}
		
		// An out-of-range index falls back to 0: with 3 sub-panels and CurrPanelIndex 5, panel 0
		// is hidden.
		if(CurrPanelIndex >= _subPanelCompList.Count)
		{
			CurrPanelIndex = 0;
		}
		
		BaseSubPanelComp comp = _subPanelCompList[CurrPanelIndex];
		comp.Hide ();
		if (comp.luaHook)
		{
			comp.luaHook.AfterHide ();
		}

		// The root stays active here, so IsOpen can remain true while IsActive is false.
		BackgroundRenderDAL.Instance.CloseWin((int)mWndModule);
		WinCloseDAL.Instance.CloseWin((int)mWndModule);
		_isOpened = false;
	}

	public virtual void Show()
	{
		if(_subPanelCompList.Count == 0)
		{
			return;
		}
		
		if(CurrPanelIndex >= _subPanelCompList.Count)
		{
			CurrPanelIndex = 0;
		}
		
		BaseSubPanelComp comp = _subPanelCompList[CurrPanelIndex];
		comp.Show ();
		if (comp.luaHook)
		{
			comp.luaHook.AfterShow ();
		}
		_EndWinShadeIn();
		BackgroundRenderDAL.Instance.OpenWin((int)mWndModule);
		WinCloseDAL.Instance.OpenWin((int)mWndModule);
		_isOpened = true;
	}

	public void SwitchSubPanel()
	{
		
		if(CurrPanelIndex >= _subPanelCompList.Count)
		{
			CurrPanelIndex = 0;
		}
		
		// Every sub-panel is shown or hidden, so afterwards only those whose PanelIndex matches
		// are visible.
		for(int i = 0; i < _subPanelCompList.Count; i++)
		{
			if(_subPanelCompList[i].PanelIndex == CurrPanelIndex)
			{
				BaseSubPanelComp comp = _subPanelCompList[i];
				comp.Show();
				if (comp.luaHook)
				{
					comp.luaHook.AfterShow();
				}
			}
			else
			{
				BaseSubPanelComp comp = _subPanelCompList[i];
				comp.Hide();
				if (comp.luaHook)
				{
					comp.luaHook.AfterHide();
				}
			}
		}
	}
	
	public void OpenSubPanel(int index)
	{
		// Set before Open so Open's SwitchSubPanel shows the requested panel.
		CurrPanelIndex = index;
		if (!IsOpen()) {
			Open ();
		} else {
			SwitchSubPanel();
		}
	}

	public bool IsActive()
	{
		return _isOpened;
	}
	
	public override bool IsOpen ()
	{
		return WndRootGameobject != null && WndRootGameobject.activeInHierarchy;
	}
	
	public override void CallbackActiveWnd (iWndInterface _ParentWnd,cWndManager.WNDACTIONMESSAGE _OpenMode,WndModuleDefine.WNDMODULE wndModule )
	{
		if(WndRootGameobject == null)
		{
			// Runs on first activation or after Destroy; the root is placed under the UI anchor
			// with a reset transform and the anchor's layer.
			WndRootGameobject = cWndManager.Instance.GetWndGameObject(PrefabResName, false);
			WndRootGameobject.transform.parent = cWndManager.Instance.UIAnchorObject.transform;
			
			WndRootGameobject.transform.localPosition = Vector3.zero;
			WndRootGameobject.transform.localScale = Vector3.one;
			WndRootGameobject.layer = cWndManager.Instance.UIAnchorObject.layer;
		}
		if(WndRootGameobject.GetComponent<UIPanel>() != null)
		{
			// Depth comes from UILayerMgr per module and is applied to the root panel and through
			// UICommon.
			int depth = UILayerMgr.Ins.GetLayerDepth(wndModule);
			WndRootGameobject.GetComponent<UIPanel>().depth = depth;
			
			UICommon.GetPanel(WndRootGameobject);
			UICommon.SetPanelDepth (depth);
		}
		
		Open();
	}
	
	public override void CallbackDeactiveWnd (cWndManager.WNDACTIONMESSAGE _OpenMode,WndModuleDefine.WNDMODULE wndModule =WndModuleDefine.WNDMODULE.WND_None )
	{
		Close();
	}
	
	public override void CallbackDestoryWnd ()
	{
		Destroy();
	}
	
	public void CloseChild(bool isFromSwitchToChild = false)
	{
		if (_child != WndModuleDefine.WNDMODULE.WND_None) 
		{
			ViewController viewController = AllWndInstance.Instance.GetViewController(_child);
			// The shared title bar is hidden and moved back under the UI anchor when the closing
			// child owns it.
			if (TopTitleComp != null && TopTitleComp.gameObject != null && TopTitleComp.Owner == viewController)
			{
				TopTitleComp.gameObject.SetActive(false);
				TopTitleComp.gameObject.transform.parent = cWndManager.Instance.UIAnchorObject.transform;
			}

            // Grandchildren are closed first, so a chain of child windows closes from the deepest
            // up.
            viewController.CloseChild(false);


            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[33], 150, 1);
			viewController.Close ();
			cWndManager.Instance.OutCallDestoryResidentWnd (_child, false);

			UILayerMgr.Ins.RestoreLayerDepth(_child);
		}
		_child = WndModuleDefine.WNDMODULE.WND_None;
	}
    
	public void OpenChild(WndModuleDefine.WNDMODULE type)
	{
        
        CloseChild(false);
		
		cWndManager.Instance.OutCallActiveResidentWnd(type);
		AllWndInstance.Instance.GetViewController(type).SetParentWin(this);
		
		_child = type;
		
		// This window is hidden only when the child is registered with BackgroundRenderDAL;
		// otherwise both stay visible and Back will not call Show.
		if (BackgroundRenderDAL.Instance.IsRegWin((int)type))
		{
			_openChildType = 1;
			Hide();
		}
	}
	
	/// <summary>
	/// Unlike OpenChild, an existing child is not closed first and this window is not hidden.
	/// </summary>
	public virtual void PopChild(WndModuleDefine.WNDMODULE type)
	{
		cWndManager.Instance.OutCallActiveResidentWnd(type);
		AllWndInstance.Instance.GetViewController(type).SetParentWin(this);
		
		_child = type;
	}
	
	public void SwitchToChild(String moduleName)
	{
		SwitchToChild(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
	}
	
	public void SwitchToChild(WndModuleDefine.WNDMODULE type)
	{
        // This window is always hidden and _openChildType set, so Back reshows it.
        CloseChild(true);

		cWndManager.Instance.OutCallActiveResidentWnd(type);
		AllWndInstance.Instance.GetViewController(type).SetParentWin(this);
		//Hide
		Hide();
		
		_child = type;
		_openChildType = 1;
	}
	
	public virtual void Back()
	{
		CloseChild();
		if(_openChildType == 1)
		{
			Show();
		}
		_openChildType = 0;
	}
	
	public void SetParentWin(ViewController control)
	{
		_parentControl = control;
	}

	public ViewController GetParent()
	{
		return _parentControl;
	}

	private List<GameObject> _items = new List<GameObject>();

	public void AddItemToWnd(GameObject item)
	{
        // The item must carry UIItemTempleteData; it is flagged in use and discarded to the pool
        // on Close.
        item.GetComponent<UIItemTempleteData>().IsUsing = true;
        _items.Add(item);
	}

	public void RemoveItemFromWnd(GameObject item)
	{
		// Only items added through AddItemToWnd are unflagged and discarded; others are ignored.
		if(_items.Exists(p => p == item))
		{
            item.GetComponent<UIItemTempleteData>().IsUsing = false;
            NGUIGameObjectPoolManager.Instance.Discard(item.gameObject);
			_items.Remove(item);
		}
	}
}
