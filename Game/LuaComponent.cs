/*
 * Binds a MonoBehaviour to a Lua script. On Awake it builds a fresh environment and exposes
 * itself, its transform, its gameObject and every named ParamPair object to that environment. It
 * then loads the script, caches the script's Start, Update, OnDestroy, OnEnable and OnDisable
 * functions, and forwards Unity's matching lifecycle calls to them. Subclasses fill InitDelegates
 * and InitInAwake, which run before the Lua Awake.
 */
using System;
using System.IO;
using UnityEngine;
using XLua;

/// <summary>
/// An inspector entry that puts obj into the Lua environment under name; it is skipped when name is
/// empty or obj is missing.
/// </summary>
[Serializable]
public class ParamPair
{
    public GameObject obj;
    public string name = string.Empty;
}

[LuaCallCSharp(XLua.GenFlag.No)]
public class LuaComponent : MonoBehaviour, ILuaComponent
{
    private Action luaStart;
    private Action luaUpdate;
    private Action luaOnDestroy;
    private Action luaOnEnable;
    private Action luaOnDisable;

    public string luaScriptName = string.Empty;
    public ParamPair[] listParamPair = new ParamPair[0];

    public LuaTable scriptEnv { get; private set; }
    protected string luaScriptModule = string.Empty;

    public static LuaComponent AttachLua(GameObject go, string _luaScriptName)
    {
        return ViLua.AttachLua<LuaComponent>(go, _luaScriptName);
    }

    /// <summary>
    /// Returns false for an empty name or a failed load; in the failed-load case the environment is
    /// already created and registered, so OnDestroy still releases it.
    /// </summary>
    public bool ManualAwake(string _luaScriptName = null)
    {
        if (string.IsNullOrEmpty(_luaScriptName))
        {
            return false;
        }
        luaScriptName = _luaScriptName;

        scriptEnv = ViLua.GetNewEnv();
        gameObject.RegisterLuaTable(scriptEnv);

        scriptEnv.Set("csSelf", this);
        scriptEnv.Set("transform", transform);
        scriptEnv.Set("gameObject", gameObject);

        if (listParamPair != null)
        {
            //set tables
            foreach (ParamPair param in listParamPair)
            {
                if (!string.IsNullOrEmpty(param.name) && param.obj)
                {
                    scriptEnv.Set(param.name, param.obj);
                }
            }
        }

        // The module name is the file name without its extension; for example, "UI/Bag.lua"
        // becomes "Bag".
        luaScriptModule = Path.GetFileNameWithoutExtension(luaScriptName);
        if (!ViLua.LoadLuaScript(luaScriptName, luaScriptModule, scriptEnv))
        {
            return false;
        }

        luaStart = scriptEnv.Get<Action>("Start");
        luaUpdate = scriptEnv.Get<Action>("Update");
        luaOnDestroy = scriptEnv.Get<Action>("OnDestroy");
        luaOnEnable = scriptEnv.Get<Action>("OnEnable");
        luaOnDisable = scriptEnv.Get<Action>("OnDisable");
        // Order matters here: subclass delegate lookup, then subclass setup, then the script's own
        // Awake, so the Lua Awake sees everything already wired.
        InitDelegates();
        InitInAwake();
        var luaAwake = scriptEnv.Get<Action>("Awake");
        if (luaAwake != null)
        {
            luaAwake();
        }

        return true;
    }

    private void Awake()
    {
        // With an empty luaScriptName set in the inspector, this does nothing and leaves scriptEnv
        // null.
        ManualAwake(luaScriptName);
    }

    protected virtual void InitDelegates()
    {
    }
    protected virtual void InitInAwake()
    {
    }

    private void Start()
    {
        if (luaStart != null)
        {
            luaStart();
        }
    }

    private void OnEnable()
    {
        if (luaOnEnable != null)
        {
            luaOnEnable();
        }
    }

    private void OnDisable()
    {
        if (luaOnDisable != null)
        {
            luaOnDisable();
        }
    }

    private void Update()
    {
        if (luaUpdate != null) {
            luaUpdate();
        }
    }

    private void OnDestroy()
    {
        // Lua OnDestroy runs while the environment is still registered and alive; it is released
        // only afterwards.
        if (luaOnDestroy != null) {
            luaOnDestroy();
        }
        if (scriptEnv != null)
        {
            gameObject.DeregisterLuaTable(scriptEnv);
            scriptEnv.Dispose();
        }
    }
}
