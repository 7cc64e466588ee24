/*
 * Gives each Lua-backed object type (components, sub panels, view controllers, buff and skill
 * contexts, activities) the same six helpers for looking up, calling, reading and writing Lua
 * values. Each helper forwards to the matching ViLua static method together with that object's own
 * environment table. The rest schedules a Lua function to run after a delay as a coroutine on a
 * MonoBehaviour, and lets that delay be cancelled. Two static maps keyed by the function, plus a
 * shared serial counter, tie each function to its latest schedule, so a finishing older coroutine
 * leaves a newer entry alone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

// 为不同类型的对象 添加 ViLua 序列
[LuaCallCSharp(GenFlag.No)]
public static class LuaInterfaceExtension
{
    #region LuaComponent 
    /// <summary>
    /// Every wrapper here forwards the object's own Lua table. If that table is null, ViLua falls
    /// back to luaEnv.Global.
    /// </summary>
    public static LuaFunction GetLuaFunction(this LuaComponent comp, string funcName)
    {
        // The name is resolved with GetInPath, so a dotted path such as "Module.Func" reaches a
        // function inside a nested table.
        return ViLua.GetLuaFunction(comp.scriptEnv, funcName);
    }

    public static object[] CallLuaFunction(this LuaComponent comp, string funcName, params object[] args)
    {
        // When the function cannot be found, ViLua logs an error and returns null rather than an
        // empty array, so callers must check for null.
        return ViLua.CallLuaFunction(comp.scriptEnv, funcName, args);
    }

    /// <summary>
    /// Only the first Lua return value is cast to RetType. If there are no return values, the
    /// result is default(RetType), and a mismatched type throws InvalidCastException.
    /// </summary>
    public static RetType CallLuaFunction<RetType>(this LuaComponent comp, string funcName, params object[] args)
    {
        // A primitive RetType first goes through Convert.ChangeType when the value is IConvertible
        // but of another type. For example, a double 3.0 requested as int comes back as 3.
        return ViLua.CallLuaFunction<RetType>(comp.scriptEnv, funcName, args);
    }

    public static void SetField<T>(this LuaComponent comp, string varName, T value)
    {
        // The value is written into this component's own table, so other components' scripts do
        // not see it. The exception is when both tables are null and writes land in the shared
        // globals.
        ViLua.SetField<T>(comp.scriptEnv, varName, value);
    }

    public static T GetField<T>(this LuaComponent comp, string varName)
    {
        // A missing field returns default(T), for example 0 for int or null for a LuaTable.
        return ViLua.GetField<T>(comp.scriptEnv, varName);
    }

    public static void GetField<T>(this LuaComponent comp, string varName, out T value)
    {
        // Assigns the same result as the returning overload, which allows a field to be filled in
        // place.
        ViLua.GetField<T>(comp.scriptEnv, varName, out value);
    }

    #endregion

    #region LuaSubPanelCompBase
    public static LuaFunction GetLuaFunction(this LuaBaseSubPanelComp comp, string funcName)
    {
        // Hack: 结合Logic.LuaComponent里面的输出,这里与上面LuaComponent实现一样也是OK的
        // lua sub panel基本公用 LuaComponent中的lua代码,但是对 Update FixedUpdate这些做了处理
        return ViLua.GetLuaFunction(comp.scriptEnv, funcName);
    }

    public static object[] CallLuaFunction(this LuaBaseSubPanelComp comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction(comp.scriptEnv, funcName, args);
    }

    public static RetType CallLuaFunction<RetType>(this LuaBaseSubPanelComp comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction<RetType>(comp.scriptEnv, funcName, args);
    }

    public static void SetField<T>(this LuaBaseSubPanelComp comp, string varName, T value)
    {
        ViLua.SetField<T>(comp.scriptEnv, varName, value);
    }

    public static T GetField<T>(this LuaBaseSubPanelComp comp, string varName)
    {
        return ViLua.GetField<T>(comp.scriptEnv, varName);
    }

    public static void GetField<T>(this LuaBaseSubPanelComp comp, string varName, out T value)
    {
        ViLua.GetField<T>(comp.scriptEnv, varName, out value);
    }

    #endregion

    #region LuaViewController
    /// <summary>
    /// LuaViewController uses viewEnv, while the Buff and Skill contexts use luaContext. The other
    /// types here use scriptEnv.
    /// </summary>
    public static LuaFunction GetLuaFunction(this LuaViewController comp, string funcName)
    {
        // A null viewEnv falls back to the global table, like the other types.
        return ViLua.GetLuaFunction(comp.viewEnv, funcName);
    }

    public static object[] CallLuaFunction(this LuaViewController comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction(comp.viewEnv, funcName, args);
    }

    public static RetType CallLuaFunction<RetType>(this LuaViewController comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction<RetType>(comp.viewEnv, funcName, args);
    }

    public static void SetField<T>(this LuaViewController comp, string varName, T value)
    {
        ViLua.SetField<T>(comp.viewEnv, varName, value);
    }

    public static T GetField<T>(this LuaViewController comp, string varName)
    {
        return ViLua.GetField<T>(comp.viewEnv, varName);
    }

    public static void GetField<T>(this LuaViewController comp, string varName, out T value)
    {
        ViLua.GetField<T>(comp.viewEnv, varName, out value);
    }
    #endregion

    #region BuffControllerContext
    public static LuaFunction GetLuaFunction(this BuffControllerContext comp, string funcName)
    {
        // Buff contexts keep their Lua state in luaContext rather than scriptEnv.
        return ViLua.GetLuaFunction(comp.luaContext, funcName);
    }

    public static object[] CallLuaFunction(this BuffControllerContext comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction(comp.luaContext, funcName, args);
    }

    public static RetType CallLuaFunction<RetType>(this BuffControllerContext comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction<RetType>(comp.luaContext, funcName, args);
    }

    public static void SetField<T>(this BuffControllerContext comp, string varName, T value)
    {
        ViLua.SetField<T>(comp.luaContext, varName, value);
    }

    public static T GetField<T>(this BuffControllerContext comp, string varName)
    {
        return ViLua.GetField<T>(comp.luaContext, varName);
    }

    public static void GetField<T>(this BuffControllerContext comp, string varName, out T value)
    {
        ViLua.GetField<T>(comp.luaContext, varName, out value);
    }
    #endregion

    #region SkillControllerContext
    public static LuaFunction GetLuaFunction(this SkillControllerContext comp, string funcName)
    {
        return ViLua.GetLuaFunction(comp.luaContext, funcName);
    }

    public static object[] CallLuaFunction(this SkillControllerContext comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction(comp.luaContext, funcName, args);
    }

    public static RetType CallLuaFunction<RetType>(this SkillControllerContext comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction<RetType>(comp.luaContext, funcName, args);
    }

    public static void SetField<T>(this SkillControllerContext comp, string varName, T value)
    {
        ViLua.SetField<T>(comp.luaContext, varName, value);
    }

    public static T GetField<T>(this SkillControllerContext comp, string varName)
    {
        return ViLua.GetField<T>(comp.luaContext, varName);
    }

    public static void GetField<T>(this SkillControllerContext comp, string varName, out T value)
    {
        ViLua.GetField<T>(comp.luaContext, varName, out value);
    }
    #endregion

    #region LuaActivityBase

    /// <summary>
    /// Activities resolve through scriptEnv, just as LuaComponent does.
    /// </summary>
    public static LuaFunction GetLuaFunction(this LuaActivityBase comp, string funcName)
    {
        return ViLua.GetLuaFunction(comp.scriptEnv, funcName);
    }

    public static object[] CallLuaFunction(this LuaActivityBase comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction(comp.scriptEnv, funcName, args);
    }

    public static RetType CallLuaFunction<RetType>(this LuaActivityBase comp, string funcName, params object[] args)
    {
        return ViLua.CallLuaFunction<RetType>(comp.scriptEnv, funcName, args);
    }

    public static void SetField<T>(this LuaActivityBase comp, string varName, T value)
    {
        ViLua.SetField<T>(comp.scriptEnv, varName, value);
    }

    public static T GetField<T>(this LuaActivityBase comp, string varName)
    {
        return ViLua.GetField<T>(comp.scriptEnv, varName);
    }

    public static void GetField<T>(this LuaActivityBase comp, string varName, out T value)
    {
        ViLua.GetField<T>(comp.scriptEnv, varName, out value);
    } 

    #endregion

    /// <summary>
    /// Keyed by the function itself, so only one pending delay per function is tracked. A second
    /// DelayedCall overwrites the entry, and the earlier coroutine can then no longer be cancelled
    /// by CancelDelayedCall.
    /// </summary>
    static Dictionary<LuaFunction, Coroutine> mapLuaToCoroutine = new Dictionary<LuaFunction, Coroutine>();
    /// <summary>
    /// Holds the serial of each function's most recent DelayedCall, so a finishing coroutine can
    /// tell whether it is still the latest schedule.
    /// </summary>
    static Dictionary<LuaFunction, int> mapLuaToSerial = new Dictionary<LuaFunction, int>();
    /// <summary>
    /// One counter is shared by all functions and incremented once per started coroutine, which
    /// keeps serials distinct between schedules.
    /// </summary>
    static int delayedCallSerial = 0;

    /// <summary>
    /// Calling this twice for the same function does not stop the first coroutine, so the function
    /// runs twice. Only the second run can then be cancelled.
    /// </summary>
    public static void DelayedCall(this MonoBehaviour mono, float time, LuaFunction luaFunction, params object[] args)
    {
        if (luaFunction == null)
        {
            // Returns before anything is scheduled, so neither map gets an entry.
            Debug.LogError("尝试调用不存在的Lua函数");
            return;
        }

        // The coroutine belongs to mono. It stops if mono is disabled or destroyed, and its map
        // entry then remains.
        mapLuaToCoroutine[luaFunction] = mono.StartCoroutine(DelayedCall_Coroutine(time, luaFunction, args));
    }

    static IEnumerator DelayedCall_Coroutine(float time,  LuaFunction luaFunction, params object[] args)
    {
        // StartCoroutine runs this body up to its first yield straight away, so the serial is
        // already recorded when DelayedCall returns.
        int serial = ++delayedCallSerial;
        mapLuaToSerial[luaFunction] = serial;
        yield return new WaitForSeconds(time);
        // If the call throws, the Remove below never runs, and the entry stays in the map.
        luaFunction.Call(args);

        int currentSerial;
        // Example: f is scheduled with serial 1, then again with serial 2 before the first delay
        // ends. Coroutine 1 calls f, finds serial 2 and keeps both entries. Coroutine 2 later
        // calls f, finds its own serial 2 and removes both.
        if (mapLuaToSerial.TryGetValue(luaFunction, out currentSerial) && currentSerial == serial)
        {
            mapLuaToCoroutine.Remove(luaFunction);
            mapLuaToSerial.Remove(luaFunction);
        }
    }

    /// <summary>
    /// The function is used as a dictionary key, so it must not be null. Cancelling a function that
    /// has no entry only performs two removals that change nothing.
    /// </summary>
    public static void CancelDelayedCall(this MonoBehaviour mono,LuaFunction luaFunction)
    {
        Coroutine findCoroutine = null;
        mapLuaToCoroutine.TryGetValue(luaFunction, out findCoroutine);
        // The check on mono skips StopCoroutine when the MonoBehaviour has already been destroyed.
        // The map entry is removed in either case.
        if (null != findCoroutine && mono)
        {
            // The coroutine was started on the MonoBehaviour given to DelayedCall, so that same
            // object should be passed here.
            mono.StopCoroutine(findCoroutine);
        }

        // The serial is removed too, so that a still-running older coroutine for this function
        // finds no serial when it finishes. It then leaves the maps alone.
        mapLuaToCoroutine.Remove(luaFunction);
        mapLuaToSerial.Remove(luaFunction);
    }
}
