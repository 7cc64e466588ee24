// Stand-in for the XLua bridge: the LuaDLL.Lua API (LuaAPI) that the generated wrappers and
// DelegateBridge call, each done on KeraLua's Lua 5.4. The lua_CSFunction delegate is the first
// commit's (Game/XLua/LuaDLL/LuaDLL.cs).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using KeraLua;
using NativeFunction = KeraLua.LuaFunction;

namespace XLua
{
    // Lua's own type tags (lua.h), as lua_type answers them.
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }
}

namespace XLua.LuaDLL
{
    public static class Lua
    {
        // A C# function may not long-jump out through managed frames, so luaL_error returns the
        // marker and the message to the Lua closure that wraps every C# function (see
        // pushcsfunction), and that closure raises the Lua error.
        internal static readonly IntPtr ErrorMark = new IntPtr(0x584C5541);

        internal static KeraLua.Lua S(IntPtr L)
        {
            return KeraLua.Lua.FromIntPtr(L);
        }

        // Lua checks no push against the stack's end: a C function is sure of LUA_MINSTACK free
        // slots and C# calling into Lua of none beyond what the state last grew to, and writing
        // past them corrupts the native heap. Every path that pushes more than that (nested type
        // registration, calls with their arguments, results converted back) asks for room first.
        internal const int LUA_MINSTACK = 20;

        internal static void EnsureStack(IntPtr L, int slots)
        {
            if (!S(L).CheckStack(slots))
                throw new LuaException("lua stack overflow");
        }

        public static int luaL_error(IntPtr L, string message)
        {
            KeraLua.Lua s = S(L);
            s.PushLightUserData(ErrorMark);
            s.PushString(message);
            return 2;
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)(int)S(L).Type(index);
        }

        public static bool lua_isnil(IntPtr L, int index)
        {
            return S(L).Type(index) == LuaType.Nil;
        }

        public static int lua_gettop(IntPtr L)
        {
            return S(L).GetTop();
        }

        public static void lua_settop(IntPtr L, int top)
        {
            S(L).SetTop(top);
        }

        public static string lua_tostring(IntPtr L, int index)
        {
            KeraLua.Lua s = S(L);
            LuaType t = s.Type(index);
            if (t != LuaType.String && t != LuaType.Number)
                return null;
            byte[] bytes = s.ToBuffer(index, false);
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            KeraLua.Lua s = S(L);
            if (str == null)
                s.PushNil();
            else
                s.PushBuffer(Encoding.UTF8.GetBytes(str));
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return S(L).ToNumber(index);
        }

        public static void lua_pushnumber(IntPtr L, double number)
        {
            S(L).PushNumber(number);
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            return S(L).ToBoolean(index);
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            S(L).PushBoolean(value);
        }

        public static int xlua_tointeger(IntPtr L, int index)
        {
            return (int)lua_toint64(L, index);
        }

        public static void xlua_pushinteger(IntPtr L, int value)
        {
            S(L).PushInteger(value);
        }

        public static uint xlua_touint(IntPtr L, int index)
        {
            return (uint)lua_toint64(L, index);
        }

        public static void xlua_pushuint(IntPtr L, uint value)
        {
            S(L).PushInteger(value);
        }

        // A float that is not integral truncates toward zero, as a C# cast does.
        public static long lua_toint64(IntPtr L, int index)
        {
            KeraLua.Lua s = S(L);
            return s.IsInteger(index) ? s.ToInteger(index) : (long)s.ToNumber(index);
        }

        public static void lua_pushint64(IntPtr L, long value)
        {
            S(L).PushInteger(value);
        }

        // Lua 5.4 integers are 64-bit two's complement: a ulong keeps its bits.
        public static ulong lua_touint64(IntPtr L, int index)
        {
            KeraLua.Lua s = S(L);
            return s.IsInteger(index) ? (ulong)s.ToInteger(index) : (ulong)s.ToNumber(index);
        }

        public static void lua_pushuint64(IntPtr L, ulong value)
        {
            S(L).PushInteger((long)value);
        }

        public static bool lua_isint64(IntPtr L, int index)
        {
            return S(L).IsInteger(index);
        }

        public static bool lua_isuint64(IntPtr L, int index)
        {
            return S(L).IsInteger(index);
        }

        public static bool xlua_is_eq_str(IntPtr L, int index, string str)
        {
            return S(L).Type(index) == LuaType.String && lua_tostring(L, index) == str;
        }

        public static void lua_getref(IntPtr L, int reference)
        {
            S(L).RawGetInteger(LuaRegistry.Index, reference);
        }

        // Pushes the error handler kept at reference and answers its stack index.
        public static int load_error_func(IntPtr L, int reference)
        {
            EnsureStack(L, LUA_MINSTACK);
            KeraLua.Lua s = S(L);
            s.RawGetInteger(LuaRegistry.Index, reference);
            return s.GetTop();
        }

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc)
        {
            return (int)S(L).PCall(nArgs, nResults, errfunc);
        }

        // Native code holds only a function pointer, so each delegate handed to Lua is kept here
        // for the life of the process; the wrappers hand static methods, one delegate per method.
        static readonly Dictionary<MethodInfo, NativeFunction> liveFunctions = new Dictionary<MethodInfo, NativeFunction>();
        static readonly List<NativeFunction> liveClosures = new List<NativeFunction>();

        internal static NativeFunction Native(lua_CSFunction func)
        {
            lock (liveFunctions)
            {
                NativeFunction native;
                if (func.Target == null && liveFunctions.TryGetValue(func.Method, out native))
                    return native;
                native = new NativeFunction(func.Invoke);
                if (func.Target == null)
                    liveFunctions[func.Method] = native;
                else
                    liveClosures.Add(native);
                return native;
            }
        }
    }
}
