/*
 * Lets C# code treat a GameObject as the owner of a Lua env: a static map links each GameObject to
 * the LuaTable registered for it, and lookups and calls resolve function paths inside that table.
 * Deregistration removes an entry only when it still holds the same table.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public static class ViLuaExtensionMethods
{
    /// <summary>
    /// Keyed by the GameObject itself; entries stay until DeregisterLuaTable removes them.
    /// </summary>
    static Dictionary<GameObject, LuaTable> mapGO_LuaTable = new Dictionary<GameObject, LuaTable>();

    #region LuaTable为GameObject提供函数调用

    public static void RegisterLuaTable(this GameObject go, LuaTable scriptEnv)
    {
        mapGO_LuaTable[go] = scriptEnv;
    }

    public static void DeregisterLuaTable(this GameObject go, LuaTable scriptEnv)
    {
        LuaTable foundScriptEnv = null;
        mapGO_LuaTable.TryGetValue(go,out foundScriptEnv);

        // Comparing tables keeps an outdated deregistration from dropping a newer env registered
        // for the same object.
        if (foundScriptEnv == scriptEnv)
        {
            mapGO_LuaTable.Remove(go);
        }
        
    }

    public static LuaTable GetLuaScriptEnv(this GameObject go)
    {
        LuaTable scriptEnv = null;
        mapGO_LuaTable.TryGetValue(go, out scriptEnv);
        return scriptEnv;
    }

    // 同 ViLua.GetLuaFunction
    public static LuaFunction GetLuaFunction(this GameObject go, string funcName)
    {
        LuaTable scriptEnv = GetLuaScriptEnv(go);

        // An object with no registered env yields null, which CallLuaFunction logs as a missing
        // function.
        if(null == scriptEnv)
        {
            return null;
        }

        return scriptEnv.GetInPath<LuaFunction>(funcName);
    }

    // 同 ViLua.CallLuaFunction
    public static object[] CallLuaFunction(this GameObject go, string funcName, params object[] args)
    {
        LuaFunction call_fun = go.GetLuaFunction(funcName);

        if (null == call_fun)
        {
            Debug.LogError(string.Format("在GameObject {0} 上无法找到函数 {1}",
                go,funcName));
            return null;
        }

        return call_fun.Call(args);
    }
    #endregion
}
