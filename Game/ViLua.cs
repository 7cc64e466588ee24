/*
 * Hosts the game's single xLua environment. Init builds it, installs a loader that reads Lua
 * source through LuaSourceCodeModule and runs Base.LuaInit. It then copies Lua functions and
 * tables into static C# fields used by networking, property sync, actions, AI hooks, spaces and
 * views. The lookup helpers resolve dotted paths against the global table or a per-script env that
 * falls back to the globals. Config data is pushed from C# into the ViSealed tables and handed to
 * a Lua processing function. The MonoBehaviour instance only exists to tick the environment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using System;
using XLua;
using System.Text;
using XLua.LuaDLL;
using HutongGames.PlayMaker.Actions;
using System.Runtime.CompilerServices;

// 打开注入之后还无法生成的Wrap，手动打开，有些情况lua是通过debug调用的无法被静态分析
[LuaCallCSharp(GenFlag.No)]
public class ViLua : MonoBehaviour
{
    // 回收间隔
    const float GCInterval = 1;

    /// <summary>
    /// Filled by InitClientExecer from the execer modules; stays null until Init has run.
    /// </summary>
    public static System.Action<Player, ushort, ViIStream>		LuaCellClientOnMessage;
    public static System.Action<Player, ushort, ViIStream>		LuaRoomClientOnMessage;

    /// <summary>
    /// Null until Init; the helpers below dereference it directly, so they must not run before
    /// Init.
    /// </summary>
    public static LuaEnv luaEnv = null;

    /// <summary>
    /// Shared metatable for every env made by GetNewEnv; its __index is the global table, so a name
    /// missing from an env is read from the globals.
    /// </summary>
    static LuaTable globalMetaTable = null;

    public static LuaTable luaViewTable = null;

    /// <summary>
    /// Maps a view class name to its hook script path, already prefixed with "ViewCompHook.".
    /// </summary>
    static Dictionary<string, string> dictViewCompHook = new Dictionary<string, string>();

    public static LuaTable viSealedDBTable = null;
    public static LuaTable viSealedXmlTable = null;
    public static LuaTable viSealedXMLHashDBTable = null;
    static System.Action<LuaTable> processViSealedDB;

    /// <summary>
    /// One loader per key; registering the same key again replaces the previous loader.
    /// </summary>
    static Dictionary<string, System.Action> dictLoader = new Dictionary<string,Action>();

    // 极简的 lua 状态调用
    static Dictionary<string, LuaActionAgent> dictLuaStateAction = new Dictionary<string, LuaActionAgent>();

    public static ulong VersionID
    {
        get;
        private set;
    }

    public static bool IsInited
    {
        get
        {
            return luaEnv != null;
        }
    }

    /// <summary>
    /// Runs as a coroutine and calls luaEnv.Tick once every GCInterval seconds for the life of the
    /// object. Init assigns luaEnv synchronously, before Start first runs.
    /// </summary>
    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(GCInterval);
            luaEnv.Tick();
        }
    }

    /// <summary>
    /// An existing component is returned as is, without calling ManualAwake again. A new one is
    /// destroyed and null returned when ManualAwake fails, so callers must check for null.
    /// </summary>
    public static T AttachLua<T>(GameObject go,string _luaScriptName) where T : MonoBehaviour, ILuaComponent
    {
        T comp = go.GetComponent<T>();

        if (comp != null)
        {
            return comp;
        }

        comp = go.AddComponent<T>();

        bool manualAwakeOK = comp.ManualAwake(_luaScriptName);

        if(!manualAwakeOK)
        {
            UnityEngine.Object.Destroy(comp);
            comp = null;
        }

        return comp;
    }

    /// <summary>
    /// 执行lua脚本文件
    /// </summary>
    public static bool LoadLuaScript(string luaScriptPath, string chunkName, LuaTable scriptEnv = null)
    {
        // A null source means the path is unknown; this reports false instead of throwing.
        string luaSourceCode = LuaSourceCodeModule.GetLuaSourceCode(luaScriptPath);
        if (luaSourceCode == null)
        {
            Debug.LogError("找不到lua文件: " + luaScriptPath);
            return false;
        }

        // Lua errors are caught and logged with only the message, and reported as false.
        try
        {
            luaEnv.DoString(luaSourceCode, chunkName, scriptEnv);
        }
        catch (System.Exception e)
        {
            Debug.LogError("<LoadLuaScript> " + e.Message);
            return false;
        }

        return true;
    }

    static void RequireLuaScript(string luaScriptPath, string chunkName="ViLua", LuaTable scriptEnv = null, bool forceRequire = false)
    {
        // Clearing package.loaded makes the following require run the file again instead of
        // returning the cached module.
        if (forceRequire)
        {
            luaEnv.DoString(string.Format("package.loaded[\"{0}\"] = nil", luaScriptPath), "chunk");
        }

        // require goes through the loaders, including RepositoryLoader, so the path uses dotted
        // module names such as "Base.LuaInit".
        string luaScriptRequire = string.Format("require '{0}'", luaScriptPath);
        luaEnv.DoString(luaScriptRequire, chunkName, scriptEnv);
    }


    // Logic.PlayerDB 用到整型转换
    public static int EnumToInt(System.Enum enumValue)
    {
        return System.Convert.ToInt32(enumValue);
    }

    #region 支持直接调用lua函数的接口

    public static LuaFunction GetLuaFunction(string funcName)
    {
        return GetLuaFunction(luaEnv.Global, funcName);
    }

    public static LuaFunction GetLuaFunction(LuaTable env, string funcName)
    {
        // A null env falls back to the globals; the same rule holds for every overload taking an
        // env.
        env = env ?? luaEnv.Global;
        return env.GetInPath<LuaFunction>(funcName);
    }

    public static object[] CallLuaFunction(string funcName, params object[] args)
    {
        return CallLuaFunction(luaEnv.Global, funcName, args);
    }

    public static object[] CallLuaFunction(LuaTable env, string funcName, params object[] args)
    {
        env = env ?? luaEnv.Global;
        LuaFunction call_fun = env.GetInPath<LuaFunction>(funcName);
        // A missing function is logged and yields null, which the generic overload turns into
        // default(RetType).
        if(null == call_fun)
        {
            Debug.LogError(string.Format("无法找到函数 {0}",funcName));
            return null;
        }

        return call_fun.Call(args);
    }

    public static RetType CallLuaFunction<RetType>(string funcName, params object[] args)
    {
        return CallLuaFunction<RetType>(luaEnv.Global, funcName, args);
    }

    public static RetType CallLuaFunction<RetType>(LuaTable env, string funcName, params object[] args)
    {
        env = env ?? luaEnv.Global;
        object[] ret_list = CallLuaFunction(env,funcName, args);
        if (ret_list != null && ret_list.Length > 0)
        {
            object ret = ret_list[0];
            // Lua numbers come back as long or double. For example, a Lua 3 returned as long with
            // RetType int is converted through ChangeType to 3. A non-primitive RetType takes the
            // plain cast, which throws if the type does not match.
            if (ret is IConvertible && !(ret is RetType) && typeof(RetType).IsPrimitive)
            {
                return (RetType)Convert.ChangeType(ret, typeof(RetType));
            }
            return (RetType)ret;
        }
        else
        {
            return default(RetType);
        }
    }

    #endregion

    #region 支持读写Lua变量的接口
    public static void SetField<T>(string varName,T value)
    {
        SetField<T>(luaEnv.Global, varName, value);
    }

    public static void SetField<T>(LuaTable env, string varName, T value)
    {
        env = env ?? luaEnv.Global;

        env.SetInPath<T>(varName, value);
    }

    public static T GetField<T>(string varName)
    {
        return GetField<T>(luaEnv.Global, varName);
    }

    public static T GetField<T>(LuaTable env, string varName)
    {
        env = env ?? luaEnv.Global;
        return env.GetInPath<T>(varName);
    }

    public static void GetField<T>(string varName,out T value)
    {
        GetField<T>(luaEnv.Global, varName, out value);
    }

    public static void GetField<T>(LuaTable env, string varName, out T value)
    {
        env = env ?? luaEnv.Global;
        value = GetField<T>(env, varName);
    }
    #endregion

    public static void Init()
    {
		// The host object survives scene loads, so the tick coroutine keeps running.
		DontDestroyOnLoad(new GameObject("ViLuaObj",typeof(ViLua)));

        luaEnv = new LuaEnv();
        // The loader must be added before the first require, or the modules below cannot be found.
        luaEnv.AddLoader(RepositoryLoader);

        globalMetaTable = luaEnv.NewTable();
        globalMetaTable.Set<string, LuaTable>("__index", luaEnv.Global);

        // Base.LuaInit runs first because the Init steps below read globals it is expected to
        // define.
        ViLua.RequireLuaScript("Base.LuaInit");

        InitViSealedConfigs();
        InitClientExecer();
        InitLuaAction();
        InitLuaSpace();
        InitSystemDelegates();

        // IOS上用LuaPanda调试打开的话,下面代码会因为索引不到而报错
        //	C# exception:[string "LuaMain.lua"]:5: PanelMgr
        //  at <0xffffffff>
        //  [string "LuaMain.lua"]:5: in main chunk

        ViLua.GetField< LuaTable>("LuaView", out luaViewTable);
        // A dotted path reads a nested field, here the ID entry of the ProjectAVersion table.
        VersionID = GetField<ulong>("ProjectAVersion.ID");
    }

    static byte[] RepositoryLoader(ref string filepath)
    {
        string newFilepath = string.Empty;
        string fileSourceCode = LuaSourceCodeModule.GetLuaSourceCode(filepath, ref newFilepath);

        // Returning null lets xLua move on to its other loaders.
        if (string.IsNullOrEmpty(fileSourceCode))
        {
            return null;
        }

        // Replaces the requested name with the resolved path reported by the source module.
        filepath = newFilepath;
        return System.Text.Encoding.UTF8.GetBytes(fileSourceCode);
    }

    // 给lua脚本使用的资源读取
    public static string LoadXML(string assetMainName)
    {
        string xmlString = string.Empty;

        // Returns an empty string when the asset is missing; otherwise the blob bytes are decoded
        // as UTF-8.
        BlobStream vibData = ResourceMoudle.LoadAsset<BlobStream>(assetMainName, ResType.T_VIB);
        if (null != vibData)
        {
            xmlString = Encoding.UTF8.GetString(vibData.Datas);
        }

        return xmlString;
    }

    #region 初始化过程
    static void InitViSealedConfigs()
    {
        ViLua.RequireLuaScript("Base.ViSealedDB");

        ViLua.GetField<System.Action<LuaTable>>("ProcessViSealedDB", out processViSealedDB);
        ViLua.GetField<LuaTable>("ViSealedDB", out viSealedDBTable);
        ViLua.GetField<LuaTable>("ViSealedXMLDB", out viSealedXmlTable);
        ViLua.GetField<LuaTable>("ViSealedXMLHashDB", out viSealedXMLHashDBTable);
    }

    static void InitClientExecer()
    {
        // All three modules share this env, so globals they define land in it and the OnMessage
        // lookups must use it rather than the global table.
        LuaTable scriptEnv = GetNewEnv();

        ViLua.RequireLuaScript("Net.PlayerCellClientExecer", "ViLua", scriptEnv);

        scriptEnv.GetInPath<Action<Player, ushort, ViIStream>>("PlayerCellClientExecer.OnMessage", out LuaCellClientOnMessage);

        ViLua.RequireLuaScript("Net.PlayerRoomClientExecer", "ViLua", scriptEnv);

        scriptEnv.GetInPath<Action<Player, ushort, ViIStream>>("PlayerRoomClientExecer.OnMessage", out LuaRoomClientOnMessage);

        ViLua.RequireLuaScript("Logic.Player", "ViLua", scriptEnv);
    }

    /// <summary>
    /// Not called by Init; forceRequire reloads PlayerProperty on each call and rebinds the
    /// PlayerReceiveProperty delegates to the new module's functions.
    /// </summary>
    public static void InitLuaPlayerProperty()
    {
        ViLua.RequireLuaScript("Net.PlayerProperty", forceRequire: true);

        LuaTable propEnv = luaEnv.Global.Get<LuaTable>("PlayerProperty");

        propEnv.Get<string, System.Action<PlayerReceiveProperty>>("Register", out PlayerReceiveProperty.lua_Register);

        propEnv.Get<string, System.Action<PlayerReceiveProperty, ushort,ViIStream,ViEntity>>("StartProperty", out PlayerReceiveProperty.lua_StartProperty);

        propEnv.Get<string, System.Action<ViEntity>>("EndProperty", out PlayerReceiveProperty.lua_EndProperty);

        propEnv.Get<string, System.Action >("Clear", out PlayerReceiveProperty.lua_Clear);

        propEnv.Get<string, System.Action<ushort, byte, ViIStream, ViEntity>>("OnPropertyUpdate", out PlayerReceiveProperty.lua_OnPropertyUpdate);
    }

    public static LuaTable GetNewEnv()
    {
        LuaTable newEnv = luaEnv.NewTable();
        // Reads fall through to the globals while writes stay in the new table.
        newEnv.SetMetaTable(globalMetaTable);

        return newEnv;
    }

    #endregion


    #region 与DataDrivenMgr对接的接口

    public static void RegDBLoaderInLua(string keyName, System.Action loader)
    {
        dictLoader[keyName] = loader;
    }

    public static void LoadData(string keyName)
    {
        // An unknown key is ignored silently.
        if( dictLoader.ContainsKey(keyName) )
        {
            dictLoader[keyName]();
        }
    }

    /// <summary>
    /// Needs InitViSealedConfigs first. The type name is the key: a list of, for example, ItemData
    /// becomes ViSealedDB.ItemData = { csList = list } and is then passed to ProcessViSealedDB.
    /// Adding the same type twice replaces the table.
    /// </summary>
    public static void AddViSealedData<T>(List<T> listData) where T : ViSealedData
    {
        string stderr = typeof(T).Name;

        LuaTable luaListTable = luaEnv.NewTable();
        viSealedDBTable.Set<string, LuaTable>(stderr, luaListTable);
        luaListTable.Set<string, List<T>>("csList", listData);
        processViSealedDB(luaListTable);
    }

    public static void AddViSealedXmlData<T>(T viXmlData) where T : ViSealedXMLData
    {
        string stderr = typeof(T).Name;
        // Stored by type name without Lua-side processing, unlike the list variants.
        viSealedXmlTable.Set<string, T>(stderr, viXmlData);
    }

    public static void AddViSealedXMLHashData<DataT>(List<DataT> listData) where DataT : ViSealedXMLDataKey, new()
    {
        string stderr = typeof(DataT).Name;

        LuaTable luaListTable = luaEnv.NewTable();
        viSealedXMLHashDBTable.Set< string, LuaTable>(stderr, luaListTable);
        luaListTable.Set<string, List<DataT>>("csList", listData);
        processViSealedDB(luaListTable);
    }

    public static LuaTable GetViLuaXMLDB(string tableName)
    {
        return GetField<LuaTable>("ViLuaXMLDB." + tableName);
    }
    #endregion

    #region 与视图对接的接口

    public static LuaViewController GetLuaView(string viewName)
    {
        // Needs Init to have filled luaViewTable from the global LuaView.
        return luaViewTable.Get<LuaViewController>(viewName);
    }
    #endregion

    #region 与 ViewCompHook 对接的接口
    public static void AddViewCompHook(string viewClassName,string luaHookScriptName)
    {
        // For example, ("BagView", "Bag") stores "ViewCompHook.Bag".
        dictViewCompHook[viewClassName] = "ViewCompHook." + luaHookScriptName;
    }

    public static string CheckViewCompHooked(string viewClassName)
    {
        string luaScriptName = string.Empty;
        // TryGetValue sets the out value to null on a miss, so unregistered names return null
        // rather than an empty string.
        dictViewCompHook.TryGetValue(viewClassName, out luaScriptName);
        return luaScriptName;
    }

    #endregion

    #region 与LuaActionTable对接的接口
    public static DelegateNewLuaActionNode NewLuaActionNode;

    public static LuaTable LuaBuffActionMetatable;

    public static LuaTable LuaSkillActionMetatable;

    static void InitLuaAction()
    {
        // These lookups run after Base.LuaInit, which must have defined LuaActionUtil and both
        // controller contexts.
        luaEnv.Global.GetInPath<DelegateNewLuaActionNode>("LuaActionUtil.NewNode", out NewLuaActionNode);
        luaEnv.Global.GetInPath<LuaTable>("LuaBuffControllerContext.metatable", out LuaBuffActionMetatable);
        luaEnv.Global.GetInPath<LuaTable>("LuaSkillControllerContext.metatable", out LuaSkillActionMetatable);
    }

    public static LuaActionAgent GetLuaActionAgent(string actionName)
    {
        LuaActionAgent agent = null;

        // Agents are cached per action name. A failed Init stores null, so the next request for
        // that name tries again.
        dictLuaStateAction.TryGetValue(actionName, out agent);
        if (null == agent)
        {
            agent = new LuaActionAgent();

            if (!agent.Init(actionName))
            {
                agent.Dispose();
                agent = null;
            }
        }

        dictLuaStateAction[actionName] = agent;
        return agent;
    }
    #endregion

    #region 任务 ai添加 节点Hook
    [CSharpCallLua]
    public delegate LuaTable DelegateNewLuaActionNode(LuaAction luaAction, LuaTable actionEnv);

    static Dictionary<string, AINodeHookBlock> dictAINodeHook = new Dictionary<string, AINodeHookBlock>();

    /// <summary>
    /// Pairs the two Lua callbacks of one AI node so that both are registered or neither is.
    /// </summary>
    class AINodeHookBlock
    {
        public Action<LuaTable> luaDecisionNodeProcess;

        public Action<LuaTable> luaDecisionNodeResultProcess;

        public AINodeHookBlock(Action<LuaTable> luaDecisionNodeProcess,Action<LuaTable> luaDecisionNodeResultProcess)
        {
            this.luaDecisionNodeProcess = luaDecisionNodeProcess;
            this.luaDecisionNodeResultProcess = luaDecisionNodeResultProcess;
        }
    }

    // CS区第一阶段实现
    // dnOwner,瞬间dnEntry
    public static void RegisterAINodeHook(string aiNodeName, Action<LuaTable> luaDecisionNodeProcess, Action<LuaTable> luaDecisionNodeResultProcess)
    {
        // A missing callback is logged and nothing is registered, keeping any earlier entry for
        // the name.
        if(null == luaDecisionNodeProcess)
        {
            Debug.LogError(aiNodeName + ".DecisionNodeProcess未定义");
            return;
        }
            

        if (null == luaDecisionNodeResultProcess)
        {
            Debug.LogError(aiNodeName + ".DecisionNodeResultProcess未定义");
            return;
        }

        dictAINodeHook[aiNodeName] = new AINodeHookBlock(luaDecisionNodeProcess, luaDecisionNodeResultProcess);
    }

    public static bool CheckAINodeHook(string aiNodeName, ref Action<LuaTable> luaDecisionNodeProcess, ref Action<LuaTable> luaDecisionNodeResultProcess)
    {
        AINodeHookBlock block = null;
        // On a miss the ref arguments are left unchanged.
        if (!dictAINodeHook.TryGetValue(aiNodeName, out block))
        {
            return false;
        }

        luaDecisionNodeProcess = block.luaDecisionNodeProcess;
        luaDecisionNodeResultProcess = block.luaDecisionNodeResultProcess;

        return true;
    }
    #endregion

    #region 场景进一步处理
    static void InitLuaSpace()
    {
        // Exposes each SpaceType member to Lua by name, for example LuaSpaceType.<member> set to
        // the member's integer value.
        foreach(SpaceType spaceType in Enum.GetValues(typeof(SpaceType)))
        {
            SetField<int>(null, "LuaSpaceType." + spaceType.ToString(), (int)spaceType);
        }

        // Gives GameSence a Lua factory that builds a SpaceBattleProgress from an integer.
        GetField<Func<int,SpaceBattleProgress>>("LuaCreateSpaceProgress", out GameSence.luaCreateSpaceProgress);
        
    }
    #endregion

    #region 系统Hook初始化
    static void InitSystemDelegates()
    {
        // Lets CornerMaskManager query corner mark state through a Lua function.
        GetField<CornerMaskManager.DelegateGetCornerMarkState>("LuaCornerMarkManager.GetCornerMarkState", out CornerMaskManager.luaGetCornerMarkState);
    }
    #endregion
}
