// Stand-in for the XLua bridge: LuaEnv, one Lua 5.4 state (KeraLua) with its translator, the
// custom loaders that `require` consults, and the `CS` table through which scripts reach C# types.
using System;
using System.Collections.Generic;
using System.Text;
using KeraLua;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        // The bridge's Lua half: the closure that turns a C# function's error return into a Lua
        // error, the closure that hands a reflected member's number to its C# function, the __index/__newindex of wrapped objects and classes, the table helpers and
        // the `CS` namespace table.
        const string BridgeSource = @"
local mark, rawimport = ...
local error, type, rawset, setmetatable, tostring = error, type, rawset, setmetatable, tostring
local function check(...)
    local first, msg = ...
    if first == mark then error(msg, 0) end
    return ...
end
local function import(name) return check(rawimport(name)) end
local B = {}
function B.wrap(f)
    return function(...) return check(f(...)) end
end
function B.bind(f, id)
    return function(...) return f(id, ...) end
end
function B.obj_index(methods, getters, base)
    return function(obj, k)
        local m = methods[k]
        if m ~= nil then return m end
        local g = getters[k]
        if g ~= nil then return g(obj) end
        if base ~= nil then return base(obj, k) end
        return nil
    end
end
function B.obj_newindex(setters, base)
    return function(obj, k, v)
        local s = setters[k]
        if s ~= nil then s(obj, v) return end
        if base ~= nil then return base(obj, k, v) end
        error('cannot set ' .. tostring(k) .. ': no such member', 2)
    end
end
function B.cls_index(getters)
    return function(cls, k)
        local g = getters[k]
        if g ~= nil then return g() end
        return nil
    end
end
function B.cls_newindex(setters)
    return function(cls, k, v)
        local s = setters[k]
        if s ~= nil then s(v) return end
        rawset(cls, k, v)
    end
end
function B.get(t, k) return t[k] end
function B.set(t, k, v) t[k] = v end
function B.getpath(t, path)
    for k in path:gmatch('[^%.]+') do
        if t == nil then return nil end
        t = t[k]
    end
    return t
end
function B.setpath(t, path, v)
    local last
    for k in path:gmatch('[^%.]+') do
        if last ~= nil then
            local n = t[last]
            if n == nil then n = {} t[last] = n end
            t = n
        end
        last = k
    end
    t[last] = v
end
function B.errfunc(e)
    return debug.traceback(tostring(e), 2)
end
function B.searcher(find)
    return function(name)
        local chunk, path = find(name)
        if chunk == nil then return '\n\tno field in custom loaders[' .. name .. ']' end
        return chunk, path
    end
end
local function namespace(path)
    return setmetatable({}, {__index = function(t, k)
        local full = path and (path .. '.' .. k) or k
        local v = import(full)
        if v == nil then v = namespace(full) end
        rawset(t, k, v)
        return v
    end})
end
CS = namespace(nil)
B.cache = setmetatable({}, {__mode = 'v'})
return B
";
        internal const string HelperGet = "get", HelperSet = "set", HelperGetPath = "getpath", HelperSetPath = "setpath";

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();

        // The generated XLua_Gen_Initer_Register__ hands its wrapper loaders here.
        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer)
        {
            lock (initers)
                initers.Add(initer);
        }

        public readonly object luaEnvLock = new object();
        internal readonly KeraLua.Lua state;
        public readonly IntPtr rawL;
        public readonly ObjectTranslator translator;
        public int errorFuncRef { get; private set; }
        internal int bridgeRef;
        internal int cacheRef;
        readonly Dictionary<string, int> helperRefs = new Dictionary<string, int>();
        readonly List<CustomLoader> customLoaders = new List<CustomLoader>();
        readonly Queue<int> releaseQueue = new Queue<int>();
        LuaTable global;

        public LuaEnv()
        {
            state = new KeraLua.Lua(true);
            rawL = state.Handle;
            translator = new ObjectTranslator(this, rawL);
            ObjectTranslatorPool.Instance.Add(rawL, translator);

            // The bridge chunk runs unprotected: it only builds closures and tables.
            if (state.LoadBuffer(Encoding.UTF8.GetBytes(BridgeSource), "@xlua_bridge") != LuaStatus.OK)
                throw new LuaException(state.ToString(-1, false));
            state.PushLightUserData(LuaDLL.Lua.ErrorMark);
            state.PushCFunction(LuaDLL.Lua.Native(ObjectTranslator.ImportType));
            state.Call(2, 1);
            bridgeRef = state.Ref(LuaRegistry.Index);
            errorFuncRef = BridgeRef("errfunc");
            cacheRef = BridgeRef("cache");
            foreach (string helper in new[] { HelperGet, HelperSet, HelperGetPath, HelperSetPath })
                helperRefs[helper] = BridgeRef(helper);

            // Custom loaders are asked right after package.preload, before the file searchers.
            state.GetGlobal("package");
            state.GetField(-1, "searchers");
            state.RawGetInteger(LuaRegistry.Index, bridgeRef);
            state.GetField(-1, "searcher");
            state.Remove(-2);
            translator.PushCSFunction(rawL, FindInCustomLoaders);
            state.Call(1, 1);
            for (long i = state.RawLen(-2); i >= 2; i--)
            {
                state.RawGetInteger(-2, i);
                state.RawSetInteger(-3, i + 1);
            }
            // Only the custom-loader searcher is added, at slot 2; xLua also installs searchers
            // for its built-in libraries, Unity Resources and StreamingAssets.
            state.RawSetInteger(-2, 2);
            state.Pop(2);

            Action<LuaEnv, ObjectTranslator>[] pending;
            lock (initers)
                pending = initers.ToArray();
            foreach (Action<LuaEnv, ObjectTranslator> initer in pending)
                initer(this, translator);
        }

        int BridgeRef(string name)
        {
            state.RawGetInteger(LuaRegistry.Index, bridgeRef);
            state.GetField(-1, name);
            int reference = state.Ref(LuaRegistry.Index);
            state.Pop(1);
            return reference;
        }

        internal void PushBridge(IntPtr L, string name)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            s.RawGetInteger(LuaRegistry.Index, bridgeRef);
            s.GetField(-1, name);
            s.Remove(-2);
        }

        public LuaTable Global
        {
            get
            {
                if (global == null)
                {
                    lock (luaEnvLock)
                    {
                        state.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.Globals);
                        global = new LuaTable(state.Ref(LuaRegistry.Index), this);
                    }
                }
                return global;
            }
        }

        public LuaTable NewTable()
        {
            lock (luaEnvLock)
            {
                state.NewTable();
                return new LuaTable(state.Ref(LuaRegistry.Index), this);
            }
        }

        // Runs a chunk (in env when given, as its _ENV) and answers its results.
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            lock (luaEnvLock)
            {
                int errFunc = LuaDLL.Lua.load_error_func(rawL, errorFuncRef);
                if (state.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK)
                    ThrowExceptionFromError(errFunc - 1);
                if (env != null)
                {
                    env.push(rawL);
                    state.SetUpValue(-2, 1);
                }
                if (LuaDLL.Lua.lua_pcall(rawL, 0, -1, errFunc) != 0)
                    ThrowExceptionFromError(errFunc - 1);
                object[] results = translator.PopValues(rawL, errFunc);
                state.SetTop(errFunc - 1);
                return results;
            }
        }

        public void AddLoader(CustomLoader loader)
        {
            customLoaders.Add(loader);
        }

        // The searcher's C# half: the first loader that answers gives the chunk, named by the
        // path the loader resolved.
        int FindInCustomLoaders(IntPtr L)
        {
            string name = LuaDLL.Lua.lua_tostring(L, 1);
            try
            {
                foreach (CustomLoader loader in customLoaders)
                {
                    string path = name;
                    byte[] bytes = loader(ref path);
                    if (bytes == null)
                        continue;
                    KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
                    if (s.LoadBuffer(bytes, "@" + path) != LuaStatus.OK)
                        return LuaDLL.Lua.luaL_error(L, string.Format("error loading module {0} from CustomLoader, {1}", name, s.ToString(-1, false)));
                    s.PushString(path);
                    return 2;
                }
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception in custom loader: " + e);
            }
        }

        // Pops what a failed call left above oldTop and throws it.
        public void ThrowExceptionFromError(int oldTop)
        {
            object error = translator.GetObject(rawL, -1, typeof(object));
            state.SetTop(oldTop);
            Exception csException = error as Exception;
            if (csException != null)
                throw csException;
            throw new LuaException(error == null ? "unknown lua error" : error.ToString());
        }

        // Calls one of the bridge's table helpers, protected, and converts its result to type.
        internal object CallHelper(string helper, Type resultType, params object[] args)
        {
            lock (luaEnvLock)
            {
                int errFunc = LuaDLL.Lua.load_error_func(rawL, errorFuncRef);
                LuaDLL.Lua.EnsureStack(rawL, args.Length + 1);
                state.RawGetInteger(LuaRegistry.Index, helperRefs[helper]);
                foreach (object arg in args)
                    translator.PushAny(rawL, arg);
                if (LuaDLL.Lua.lua_pcall(rawL, args.Length, resultType == null ? 0 : 1, errFunc) != 0)
                    ThrowExceptionFromError(errFunc - 1);
                object result = resultType == null ? null : translator.GetObject(rawL, errFunc + 1, resultType);
                state.SetTop(errFunc - 1);
                return result;
            }
        }

        internal void ReleaseReference(int reference)
        {
            lock (luaEnvLock)
            {
                if (!disposed)
                    state.Unref(LuaRegistry.Index, reference);
            }
        }

        internal void EnqueueRelease(int reference)
        {
            lock (releaseQueue)
                releaseQueue.Enqueue(reference);
        }

        // Releases the references that finalized LuaTable/LuaFunction handles left behind.
        public void Tick()
        {
            lock (releaseQueue)
            {
                while (releaseQueue.Count > 0)
                    ReleaseReference(releaseQueue.Dequeue());
            }
        }

        bool disposed;

        public void Dispose()
        {
            // Closes the state even while C# delegates still hold Lua functions; xLua's Dispose
            // throws InvalidOperationException in that case.
            lock (luaEnvLock)
            {
                if (disposed)
                    return;
                disposed = true;
                state.Dispose();
                ObjectTranslatorPool.Instance.Remove(rawL, translator);
            }
        }
    }
}
