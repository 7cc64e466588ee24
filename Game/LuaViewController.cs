/*
 * Binds a Lua script to a window controller. The constructor gives each instance a new Lua
 * environment, registers the window with the managers its flags ask for, and publishes itself to
 * the script as csView. It then loads the script and caches the script's global functions as
 * delegates. Each lifecycle override runs the base behaviour first and then the Lua function of
 * the same name, so the script always sees state the base has already updated. A function the
 * script does not define is skipped.
 */
using System;
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class LuaViewController : ViewController
{
    /// <summary>
    /// Marked CSharpCallLua so viewEnv.Get can turn a Lua function into this delegate type; the
    /// plain Action and Action&lt;WNDMODULE&gt; delegates below rely on ViGenConfig's CSharpCallLua
    /// list instead.
    /// </summary>
    [XLua.CSharpCallLua]
    public delegate void CallbackActiveWndDelegate(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule);
    [XLua.CSharpCallLua]
    public delegate void CallbackDeactiveWndDelegate(cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule = WndModuleDefine.WNDMODULE.WND_None);
    
    string luaScriptName = string.Empty;
    public XLua.LuaTable viewEnv { get; private set; }
    /// <summary>
    /// Reads the Lua global Comp on every access with no caching, so it always reflects the
    /// script's latest assignment; luaComp goes through it and so depends on Comp being set.
    /// </summary>
    public LuaBaseSubPanelComp csComp { get { return viewEnv.Get<LuaBaseSubPanelComp>("Comp"); } }
    public XLua.LuaTable luaComp { get { return csComp.scriptEnv; } }

    /// <summary>
    /// Transform.Find with a plain name searches only the direct children of the window root, and
    /// the lookup runs again on every access.
    /// </summary>
    public GameObject Anchors { get { return WndRootGameobject.transform.Find("Anchors").gameObject; } }
    
    /// <summary>
    /// Each delegate stays null when the script leaves that global undefined or fails to load; the
    /// null checks in every override depend on this.
    /// </summary>
    System.Action lua_Open;
    System.Action lua_Close;
    System.Action lua_Destroy;
    System.Action lua_AddReference;
    System.Action lua_AddEventListener;
    System.Action lua_DeleteReference;
    System.Action lua_DeleteEventListener;
    System.Action lua_DoActionAfterOpen;
    System.Action lua_Show;
    System.Action lua_Hide;
    LuaViewController.CallbackActiveWndDelegate lua_CallbackActiveWnd;
    LuaViewController.CallbackDeactiveWndDelegate lua_CallbackDeactiveWnd;
    System.Action lua_CallbackDestoryWnd;
    System.Action<WndModuleDefine.WNDMODULE> lua_PopChild;
    System.Action lua_Back;

    public LuaViewController(string luaScriptName, string wndModuleName, string prefabName,bool IsBackgroundRender = false,bool IsCloseWin = false,bool IsJoyStickWin = false)
        :base(wndModuleName, prefabName)
    {
        // Every controller gets its own environment, so two windows that load the same script do
        // not share Lua globals.
        this.viewEnv = ViLua.GetNewEnv();
        this.luaScriptName = luaScriptName;

        if (IsBackgroundRender)
        {
            // Registration uses mWndModule, which is available here because the base constructor
            // has already run.
            BackgroundRenderDAL.Instance.RegisterWin(mWndModule);
        }
        if (IsCloseWin)
        {
            WinCloseDAL.Instance.RegisterWin(mWndModule);
        }
        if (IsJoyStickWin)
        {
            JoyStickManager.Instance.RegisterWin(mWndModule);
        }

        // Set before loading so that top-level code in the script can already reach the controller
        // while it executes.
        viewEnv.Set<string, LuaViewController>("csView", this);
        // On a failed load InitDelegates is skipped, every lua_ field stays null, and the window
        // behaves as a plain ViewController.
        if (!ViLua.LoadLuaScript(luaScriptName,luaScriptName,viewEnv))
        {
            return;
        }
        // Delegate
        InitDelegates();
    }

    /// <summary>
    /// Copies each lifecycle global out of viewEnv once; functions the script assigns after loading
    /// are never picked up.
    /// </summary>
    void InitDelegates()
    {
        lua_Open = this.viewEnv.Get<System.Action>("Open");
        lua_Close = this.viewEnv.Get<System.Action>("Close");
        lua_Destroy = this.viewEnv.Get<System.Action>("Destroy");
        lua_AddReference = this.viewEnv.Get<System.Action>("AddReference");
        lua_AddEventListener = viewEnv.Get<System.Action>("AddEventListener");
        lua_DeleteReference = viewEnv.Get<System.Action>("DeleteReference");
        lua_DeleteEventListener = viewEnv.Get<System.Action>("DeleteEventListener");
        lua_DoActionAfterOpen = viewEnv.Get<System.Action>("DoActionAfterOpen");
        lua_Show = viewEnv.Get<System.Action>("Show");
        lua_Hide = viewEnv.Get<System.Action>("Hide");
        lua_PopChild = viewEnv.Get<System.Action<WndModuleDefine.WNDMODULE>>("PopChild");
        lua_Back = viewEnv.Get<System.Action>("Back");
        lua_CallbackActiveWnd = viewEnv.Get<LuaViewController.CallbackActiveWndDelegate>("CallbackActiveWnd");
        lua_CallbackDeactiveWnd = viewEnv.Get<LuaViewController.CallbackDeactiveWndDelegate>("CallbackDeactiveWnd");
        lua_CallbackDestoryWnd = viewEnv.Get<System.Action>("CallbackDestoryWnd");
    }

    /// <summary>
    /// Base runs before Lua here and in every override below, so the script reacts to the window's
    /// new state rather than the old one.
    /// </summary>
    public override void Open()
    {
        base.Open();
        if (lua_Open != null)
        {
            lua_Open();
        }
    }
    public override void Close()
    {
        base.Close();
        if (lua_Close != null)
        {
            lua_Close();
        }
    }
    public override void Destroy()
    {
        base.Destroy();
        if (lua_Destroy != null)
        {
            lua_Destroy();
        }
    }
    public override void AddReference()
    {
        base.AddReference();
        if (lua_AddReference != null)
        {
            lua_AddReference();
        }
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        if (lua_AddEventListener != null)
        {
            lua_AddEventListener();
        }
    }

    public override void DeleteReference()
    {
        base.DeleteReference();
        if (lua_DeleteReference != null)
        {
            lua_DeleteReference();
        }
    }
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        if (lua_DeleteEventListener != null)
        {
            lua_DeleteEventListener();
        }
    }

    public override void DoActionAfterOpen()
    {
        base.DoActionAfterOpen();
        if (lua_DoActionAfterOpen != null)
        {
            lua_DoActionAfterOpen();
        }
    }
    public override void Show()
    {
        base.Show();
        if (lua_Show != null)
        {
            lua_Show();
        }
    }
    public override void Hide()
    {
        base.Hide();
        if (lua_Hide != null)
        {
            lua_Hide();
        }
    }

    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule)
    {
        base.CallbackActiveWnd(_ParentWnd, _OpenMode, wndModule);
        if (lua_CallbackActiveWnd != null)
        {
            lua_CallbackActiveWnd(_ParentWnd, _OpenMode, wndModule);
        }
    }
    /// <summary>
    /// The WND_None default matches the delegate's own default, so callers that omit the module
    /// pass the same value on to Lua.
    /// </summary>
    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule = WndModuleDefine.WNDMODULE.WND_None)
    {
        base.CallbackDeactiveWnd(_OpenMode, wndModule);
        if (lua_CallbackDeactiveWnd != null)
        {
            lua_CallbackDeactiveWnd(_OpenMode, wndModule);
        }
    }
    public override void CallbackDestoryWnd()
    {
        base.CallbackDestoryWnd();
        if (lua_CallbackDestoryWnd != null)
        {
            lua_CallbackDestoryWnd();
        }
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        if (lua_PopChild != null)
        {
            lua_PopChild(type);
        }
    }
    public override void Back()
    {
        base.Back();
        if (lua_Back != null)
        {
            lua_Back();
        }
    }
}
