/*
 * Base MonoBehaviour for UI sub-panels that runs a fixed show and hide sequence. Show may attach a
 * Lua hook chosen by the concrete type's name, activates the object, then calls the virtual
 * AddReference and AddEventListener steps, telling the hook after each one. Hide undoes this in
 * reverse order and raises OnHide last. Subclasses fill in the virtual steps. The class also
 * offers helpers for anchoring a widget to the UI root, starting a scale tween, reading text and
 * colour tables, showing tip messages and finding named children.
 */
using UnityEngine;
using System;

public class BaseSubPanelComp : MonoBehaviour
{
	/// <summary>
	/// Invoked at the very end of Hide, after the object is deactivated; when null, nothing is
	/// called.
	/// </summary>
	public UIDelegate.Dele OnHide;
	public int PanelIndex;
	/// <summary>
	/// Set to true in Show before activation and to false in Hide after deactivation; IsShow
	/// returns it.
	/// </summary>
	protected bool _isShowed = false;
	public ViewController Controller;

	/// <summary>
	/// Duration passed to StartScale in _StartScaleBase; defaults to 1.
	/// </summary>
	protected float _scaleTime = 1f;

	/// <summary>
	/// Stays null until CheckLuaViewCompHook finds a script path for this type. Once set, it is
	/// never replaced.
	/// </summary>
	public LuaViewCompHook luaHook { get; private set; }

	/// <summary>
	/// 检查需要挂载lua脚本的物体
	/// </summary>
	private void CheckLuaViewCompHook()
	{
		// Returns early once a hook exists and for LuaBaseSubPanelComp instances, so such
		// components never get a second hook.
		if (luaHook != null || this is LuaBaseSubPanelComp) { return; }

		// The key is the runtime type name, so each subclass is matched by its own name rather
		// than by this base class.
		string luaPath = ViLua.CheckViewCompHooked(GetType().Name);
		if (!string.IsNullOrEmpty(luaPath))
		{
			luaHook = ViLua.AttachLua<LuaViewCompHook>(gameObject, luaPath);
			// Gives the hook a back-reference to this component.
			luaHook.SetHookedComp(this);
		}
	}

	public virtual void Show()
	{
		// Runs on every Show, but after the first successful attach it returns at once.
		CheckLuaViewCompHook();

		_isShowed = true;
		this.gameObject.SetActive(true);
		// AddReference runs before AddEventListener, and each is followed by its matching hook
		// callback, so the Lua side always sees the C# step already done.
		AddReference();
		if (luaHook != null)
		{
			luaHook.AfterAddReference();
		}

		AddEventListener();
		if (luaHook != null)
		{
			luaHook.AfterAddEventListener();
		}
	}

	public virtual void Hide()
	{
		// Listeners are removed before deactivation. OnHide fires after _isShowed is cleared, so a
		// callback that calls IsShow gets false.
		RemoveEventListener();
		if (luaHook != null)
		{
			luaHook.AfterRemoveEventListener();
		}

		gameObject.SetActive(false);
		_isShowed = false;
		if (OnHide != null)
		{
			OnHide();
		}
	}

	public virtual void AddReference()
	{

	}
    

    /// <summary>
    /// Ensures obj has a UIWidget, anchors it to the UI root and sets the NGUI relative values,
    /// where 0 is the left or bottom edge, 1 the right or top edge and 0.5 the centre. For example,
    /// TopRight sets every relative to 1 and pins the widget to the root's top-right corner. Sides
    /// not listed leave the anchors untouched.
    /// </summary>
    protected void _SetAnchorBase(GameObject obj, UIAnchor.Side side)
    {
        UIWidget wb = obj.GetComponent<UIWidget>();
        if (wb == null)
        {
            wb = obj.AddComponent<UIWidget>();
        }
        UIRoot uiRoot = UIFrameCheck.GetUIRoot();
        if (side == UIAnchor.Side.TopLeft)
        {
            Transform tfSide = uiRoot.transform;
            wb.SetAnchor(tfSide);
            wb.leftAnchor.target = tfSide;
            wb.leftAnchor.relative = 0;
            wb.rightAnchor.relative = 0;
            wb.topAnchor.relative = 1;
            wb.bottomAnchor.relative = 1;
        }
        else if (side == UIAnchor.Side.TopRight)
        {
            Transform tfSide = uiRoot.transform;
            wb.SetAnchor(tfSide);
            wb.leftAnchor.target = tfSide;
            wb.leftAnchor.relative = 1;
            wb.rightAnchor.relative = 1;
            wb.topAnchor.relative = 1;
            wb.bottomAnchor.relative = 1;
        }
        else if (side == UIAnchor.Side.BottomLeft)
        {
            Transform tfSide = uiRoot.transform;
            wb.SetAnchor(tfSide);
            wb.leftAnchor.target = tfSide;
            wb.leftAnchor.relative = 0;
            wb.rightAnchor.relative = 0;
            wb.topAnchor.relative = 0;
            wb.bottomAnchor.relative = 0;
        }
        else if (side == UIAnchor.Side.BottomRight)
        {
            Transform tfSide = uiRoot.transform;
            wb.SetAnchor(tfSide);
            wb.leftAnchor.target = tfSide;
            wb.leftAnchor.relative = 1;
            wb.rightAnchor.relative = 1;
			wb.topAnchor.relative = 0;
			wb.bottomAnchor.relative = 0;
        }
		else if (side == UIAnchor.Side.Top)
		{
			Transform tfSide = uiRoot.transform;
			wb.SetAnchor(tfSide);
			wb.leftAnchor.target = tfSide;
			wb.leftAnchor.relative = 0.5f;
			wb.rightAnchor.relative = 0.5f;
			wb.topAnchor.relative = 1;
			wb.bottomAnchor.relative = 1;
		}
		else if (side == UIAnchor.Side.Bottom)
		{
			Transform tfSide = uiRoot.transform;
			wb.SetAnchor(tfSide);
			wb.leftAnchor.target = tfSide;
			wb.leftAnchor.relative = 0.5f;
			wb.rightAnchor.relative = 0.5f;
			wb.topAnchor.relative = 0;
			wb.bottomAnchor.relative = 0;
		}
        // Enabled whichever side was passed.
        wb.enabled = true;
    }
    public virtual void AddEventListener()
    {

    }

    public virtual void RemoveEventListener()
    {

    }

    public virtual bool IsShow()
    {
        return _isShowed;
    }

    /// <summary>
    /// Only Top and Bottom start a tween. Each resets the scale to one, then scales from zero to
    /// one over _scaleTime, reporting to the virtual _OnScaleBaseIng and _OnAnchorScaleEnd. Any
    /// other side only activates obj.
    /// </summary>
    protected void _StartScaleBase(GameObject obj, UIAnchor.Side dir)
    {
        float nw = Screen.width * 0.1f;
        float nh = Screen.height * 0.1f;
        obj.SetActive(true);
        UIScaleItemWithParamBase comp = UIScaleItemWithParamBase.Get(obj);
        switch (dir)
        {
              case UIAnchor.Side.Top:
                Vector3 v1 = new Vector3(nw, -nh, 0);
				obj.SetActive(true);
				obj.transform.localScale = Vector3.one;
                comp.OnParamScaleIng = _OnScaleBaseIng;
                comp.OnScaleEnd = _OnAnchorScaleEnd;
                comp.StartScale(Vector3.zero, Vector3.one, _scaleTime, 0f);
                break;
		case UIAnchor.Side.Bottom:
				Vector3 v2 = new Vector3(nw, -nh, 0);
				obj.SetActive(true);
				obj.transform.localScale = Vector3.one;
                comp.OnParamScaleIng = _OnScaleBaseIng;
                comp.OnScaleEnd = _OnAnchorScaleEnd;
			comp.StartScale(Vector3.zero, Vector3.one, _scaleTime, 0f);
			break;
        }
    }

    /// <summary>
    /// Sets the shared UIFrameCheck.UIProcessFlag; overrides can extend this.
    /// </summary>
    protected virtual void _ClientClose()
    {
        UIFrameCheck.UIProcessFlag = true;
    }
    protected virtual void _OnScaleBaseIng(GameObject obj, float value)
    {
        
    }
    protected virtual void _OnAnchorScaleEnd()
    {
       
    }
    public string _GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }

    public string _GetTextNote(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Note;
    }

    public String _GetSkillLocalName(int id)
    {
        return ViSealedDB<SkillLocalStruct>.Data(id).Name;
    }

    /// <summary>
    /// A colorType of zero or below is clamped to 1. The result wraps a "{0}" placeholder in an
    /// NGUI colour tag: a hex of "ff0000" gives "[ff0000]{0}[-]", which callers then fill with
    /// string.Format.
    /// </summary>
    public string _GetColorFormatStr(int colorType)
    {
        if (colorType <= 0)
        {
            colorType = 1;
        }
        String colorHex = ViSealedDB<ColorStruct>.Data(colorType).ColorFormatStr;
        return string.Format("[{0}]{1}[-]", colorHex, "{0}");
    }

    /// <summary>
    /// Activates the resident touch-notice window first, then shows UI text msgID with an empty
    /// first argument.
    /// </summary>
    protected void ShowTipMessage(int msgID)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(msgID));
    }

    protected void ShowTipMessage(string msg)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
    }

    /// <summary>
    /// Returns null when no child by that name is found; otherwise it returns the child's T
    /// component, which may itself be null.
    /// </summary>
    public T GetElement<T>(GameObject go, string name) where T : MonoBehaviour
    {
        var t = go.transform.FindChild(name);
        if (t == null)
        {
            return null;
        }
        return t.GetComponent<T>();
    }
    public GameObject GetGo(GameObject go, string name)
    {
        var t = go.transform.FindChild(name);
        if (t == null)
        {
            return null;
        }
        return t.gameObject;
    }
    protected ViewController _GetController()
    {
        return Controller;
    }
}
