/*
 * Loads one Lua action script into its own environment and caches its lifecycle functions as
 * delegates. LuaAction calls these delegates with a per-action instance built from the same
 * environment.
 */
using UnityEngine;
using System;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using XLua;

[LuaCallCSharp]
public class LuaActionAgent
{
    private LuaTable actionDesc;

    // Active-time
    public Action<LuaTable> luaAwake;
    public Action<LuaTable> luaOnEnter;
    public Action<LuaTable> luaOnExit;
    public Action<LuaTable> luaOnFixedUpdate;
    public Action<LuaTable> luaOnGUI;
    public Action<LuaTable> luaOnLateUpdate;
    public Action<LuaTable> luaOnPreprocess;
    public Action<LuaTable> luaOnUpdate;

    public bool Init(string actionName)
    {
        actionDesc = ViLua.GetNewEnv();
        // A failed load disposes the environment and returns false, leaving every hook unset.
        if (ViLua.LoadLuaScript(actionName, actionName, actionDesc) == false)
        {
            Dispose();
            return false;
        }

        // Functions the script does not define are fetched too; LuaAction checks each delegate for
        // null before calling it.
        actionDesc.Get("Awake", out luaAwake);
        actionDesc.Get("OnEnter", out luaOnEnter);
        actionDesc.Get("OnExit", out luaOnExit);
        actionDesc.Get("OnFixedUpdate", out luaOnFixedUpdate);
        actionDesc.Get("OnGUI", out luaOnGUI);
        actionDesc.Get("OnLateUpdate", out luaOnLateUpdate);
        actionDesc.Get("OnPreprocess", out luaOnPreprocess);
        actionDesc.Get("OnUpdate", out luaOnUpdate);

        return true;
    }

    public LuaTable CreateActionInstance(LuaAction luaAction)
    {
        return ViLua.NewLuaActionNode(luaAction, actionDesc);
    }

    /// <summary>
    /// actionDesc is nulled after disposal, so repeated calls do nothing after the first.
    /// </summary>
    public void Dispose()
    {
        if (this.actionDesc != null)
            this.actionDesc.Dispose();
        this.actionDesc = null;
    }
}
