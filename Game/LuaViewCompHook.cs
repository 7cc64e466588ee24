/*
 * Adds to LuaComponent a set of After* callbacks that a hooked panel component can invoke, and
 * puts that component into the script's environment as csHookedComp.
 */
using System;
using XLua;

public class LuaViewCompHook : LuaComponent
{
    private Action lua_AfterShow;
    private Action lua_AfterHide;
    private Action lua_AfterAddReference;

    private Action lua_AfterAddEventListener;
    private Action lua_AfterRemoveEventListener;

    /// <summary>
    /// Does nothing until ManualAwake has created scriptEnv; calling it again replaces
    /// csHookedComp.
    /// </summary>
    public void SetHookedComp<T>(T comp) where T : BaseSubPanelComp
    {
        if (scriptEnv != null)
        {
            scriptEnv.Set<string, T>("csHookedComp", comp);
        }
    }

    /// <summary>
    /// Runs during ManualAwake after the script loads and before the Lua Awake, so these functions
    /// must already exist when the script loads.
    /// </summary>
    protected override void InitDelegates()
    {
        lua_AfterShow = scriptEnv.Get<Action>("AfterShow");
        lua_AfterHide = scriptEnv.Get<Action>("AfterHide");
        lua_AfterAddReference = scriptEnv.Get<Action>("AfterAddReference");

        lua_AfterAddEventListener = scriptEnv.Get<Action>("AfterAddEventListener");
        lua_AfterRemoveEventListener = scriptEnv.Get<Action>("AfterRemoveEventListener");
    }

    /// <summary>
    /// Each After* method calls its Lua function when the script defines one, and otherwise does
    /// nothing.
    /// </summary>
    public void AfterShow()
    {
        if (lua_AfterShow != null)
        {
            lua_AfterShow();
        }
    }

    public void AfterHide()
    {
        if (lua_AfterHide != null)
        {
            lua_AfterHide();
        }
    }

    public void AfterAddReference()
    {
        if (lua_AfterAddReference != null)
        {
            lua_AfterAddReference();
        }
    }

    public void AfterAddEventListener()
    {
        if(lua_AfterAddEventListener != null)
        {
            lua_AfterAddEventListener();
        }
    }

    public void AfterRemoveEventListener()
    {
        if(lua_AfterRemoveEventListener != null)
        {
            lua_AfterRemoveEventListener();
        }
    }
}
