/*
 * Binds an activity component to a Lua script. Awake builds a fresh Lua environment registered on
 * this GameObject, injects the object and inspector parameters, loads the script, caches its
 * functions and runs its Awake. Unity's Start, Update and OnDestroy, and the ActivityBase hooks,
 * then call the cached Lua function when the script defines it.
 */
using UnityEngine;
using System;
using System.IO;
using XLua;

/// <summary>
/// 此类型的组件可以挂载到GameObject上，然后打包会自动处理其依赖的资源，程序只要Instantiate出相应的Object即可
/// 如果不用prefab打包方式的LuaActivity，可以使用此方式的资源创建方式，但是需要确保Lua脚本已经加载进ViLua
/// </summary>
public class LuaActivityBase : ActivityBase
{
    // lua脚本名
    public string luaScriptName = string.Empty;
    //编辑器上面对应的Lua参数
    public ParamPair[] listParamPair = new ParamPair[0];

    // 缓存的Lua脚本
    public LuaTable scriptEnv { get; private set; }

    // 缓存的Lua函数
    private Action lua_AddReference;
    private Action lua_RemoveReference;

    private Action<object> lua_Init;
    private Action<object> lua_ReSetData;

    // 缓存的Lua函数
    private Action luaStart;
    private Action luaUpdate;
    private Action luaOnDestroy;

    public override void AddReference()
    {
        if (this.lua_AddReference != null)
            this.lua_AddReference();
    }

    public override void RemoveReference()
    {
        if (this.lua_RemoveReference != null)
            this.lua_RemoveReference();
    }

    public override void Init(object data)
    {
        if(this.lua_Init != null)
            this.lua_Init(data);
    }

    public override void ReSetData(object data)
    {
        if (this.lua_ReSetData != null)
            this.lua_ReSetData(data);
    }

    void Awake()
    {
        if (string.IsNullOrEmpty(luaScriptName))
            return;

        scriptEnv = ViLua.GetNewEnv();
        gameObject.RegisterLuaTable(scriptEnv);

        scriptEnv.Set("csSelf", this);
        scriptEnv.Set("transform", transform);
        scriptEnv.Set("gameObject", gameObject);

        // 设置参数
        if (listParamPair != null)
        {
            // Only entries with a non-empty name and an obj that tests true become Lua globals, so
            // half-filled inspector rows are ignored.
            foreach (var item in listParamPair)
            {
                if (!string.IsNullOrEmpty(item.name) && item.obj)
                {
                    scriptEnv.Set(item.name, item.obj);
                }
            }
        }

        // 加载脚本文件
        string filename = Path.GetFileNameWithoutExtension(this.luaScriptName);
        if (ViLua.LoadLuaScript(this.luaScriptName, filename, scriptEnv) == false)
            return;

        // 获取函数
        scriptEnv.Get("Start", out luaStart);
        scriptEnv.Get("Update", out luaUpdate);
        scriptEnv.Get("OnDestroy", out luaOnDestroy);

        scriptEnv.Get("AddReference", out lua_AddReference);
        scriptEnv.Get("RemoveReference", out lua_RemoveReference);

        scriptEnv.Get("Init", out lua_Init);
        scriptEnv.Get("ReSetData", out lua_ReSetData);

        // 脚本实例化调用
        Action awake = scriptEnv.Get<Action>("Awake");
        if (awake != null)
            awake();

        // Lua AddReference runs only after Lua Awake has set up the script's state;
        // RemoveReference is its counterpart in OnDestroy.
        this.AddReference();
    }

    void Start()
    {
        if (this.luaStart != null)
            this.luaStart();
    }

    void Update()
    {
        if (this.luaUpdate != null)
            this.luaUpdate();
    }

    void OnDestroy()
    {
    	//注意和ActivityBase部分的逻辑进行组合
        RemoveReference();

        if (this.luaOnDestroy != null)
            this.luaOnDestroy();

        if (this.scriptEnv == null)
            return;

        gameObject.DeregisterLuaTable(scriptEnv);
        this.scriptEnv.Dispose();
    }
}
