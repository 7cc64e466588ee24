// Stand-in for the XLua bridge: LuaBase, LuaTable and LuaFunction, C# handles on Lua values held
// by a registry reference, and LuaException for errors raised in Lua.
using System;
using KeraLua;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    public abstract class LuaBase : IDisposable
    {
        protected bool disposed;
        protected readonly int luaReference;
        protected readonly LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        // A finalizer runs on its own thread, so its reference is released on the next Tick.
        protected virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed)
                return;
            disposed = true;
            if (disposeManagedResources)
                luaEnv.ReleaseReference(luaReference);
            else
                luaEnv.EnqueueRelease(luaReference);
        }

        internal void push(IntPtr L)
        {
            LuaDLL.Lua.lua_getref(L, luaReference);
        }

        public override bool Equals(object o)
        {
            LuaBase other = o as LuaBase;
            if (other == null || other.luaEnv != luaEnv)
                return false;
            lock (luaEnv.luaEnvLock)
            {
                KeraLua.Lua s = luaEnv.state;
                int top = s.GetTop();
                LuaDLL.Lua.EnsureStack(luaEnv.rawL, 2);
                push(luaEnv.rawL);
                other.push(luaEnv.rawL);
                bool equal = s.RawEqual(-1, -2);
                s.SetTop(top);
                return equal;
            }
        }

        public override int GetHashCode()
        {
            lock (luaEnv.luaEnvLock)
            {
                LuaDLL.Lua.EnsureStack(luaEnv.rawL, 1);
                push(luaEnv.rawL);
                int hash = luaEnv.state.ToPointer(-1).GetHashCode();
                luaEnv.state.Pop(1);
                return hash;
            }
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public TValue Get<TValue>(string key)
        {
            TValue value;
            Get(key, out value);
            return value;
        }

        // Reads t[key] with the table's metamethods (an environment falls back to its __index).
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            value = (TValue)luaEnv.CallHelper(LuaEnv.HelperGet, typeof(TValue), this, key);
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            luaEnv.CallHelper(LuaEnv.HelperSet, null, this, key, value);
        }

        // A dotted path: "a.b.c" reads t.a.b.c; a missing link answers the default.
        public T GetInPath<T>(string path)
        {
            return (T)luaEnv.CallHelper(LuaEnv.HelperGetPath, typeof(T), this, path);
        }

        public void GetInPath<T>(string path, out T value)
        {
            value = GetInPath<T>(path);
        }

        // Missing tables along the path are created.
        public void SetInPath<T>(string path, T value)
        {
            luaEnv.CallHelper(LuaEnv.HelperSetPath, null, this, path, value);
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int top = luaEnv.state.GetTop();
                LuaDLL.Lua.EnsureStack(L, 2);
                push(L);
                metaTable.push(L);
                luaEnv.state.SetMetaTable(-2);
                luaEnv.state.SetTop(top);
            }
        }

        public int Length
        {
            get
            {
                lock (luaEnv.luaEnvLock)
                {
                    LuaDLL.Lua.EnsureStack(luaEnv.rawL, 1);
                    push(luaEnv.rawL);
                    int length = luaEnv.state.RawLen(-1);
                    luaEnv.state.Pop(1);
                    return length;
                }
            }
        }

        public override string ToString()
        {
            return "table :" + luaReference;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        // Calls the function with the arguments as Lua sees them and answers all its results.
        public object[] Call(params object[] args)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                ObjectTranslator translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                int nArgs = args == null ? 0 : args.Length;
                LuaDLL.Lua.EnsureStack(L, nArgs + 1);
                push(L);
                for (int i = 0; i < nArgs; i++)
                    translator.PushAny(L, args[i]);
                if (LuaDLL.Lua.lua_pcall(L, nArgs, -1, errFunc) != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                object[] results = translator.PopValues(L, errFunc);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return results;
            }
        }

        public override string ToString()
        {
            return "function :" + luaReference;
        }
    }
}
