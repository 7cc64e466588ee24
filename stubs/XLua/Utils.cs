// Stand-in for the XLua bridge: Utils, the registration calls of the generated wrappers. Between
// BeginObjectRegister and EndObjectRegister the stack holds the type's metatable, methods,
// getters and setters; between BeginClassRegister and EndClassRegister the class table, its
// metatable, static getters and static setters; the *_IDX constants name those slots.
using System;
using KeraLua;
using XLua.LuaDLL;

namespace XLua
{
    public static class Utils
    {
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;

        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            s.CreateTable(0, meta_count + 5);
            s.CreateTable(0, method_count);
            s.CreateTable(0, getter_count);
            s.CreateTable(0, setter_count);
        }

        // The indexers and the base type are found by the bridge itself: members not registered
        // here are looked up in the base type's metatable.
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            translator.FinishObjectMeta(L, type);
        }

        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            s.CreateTable(0, class_field_count);
            s.CreateTable(0, 3);
            if (creator != null)
            {
                ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
                s.SetField(-2, "__call");
            }
            s.CreateTable(0, static_getter_count);
            s.CreateTable(0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.FinishClassTable(L, type);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            idx = s.AbsIndex(idx);
            LuaDLL.Lua.lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            s.RawSet(idx);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            idx = s.AbsIndex(idx);
            LuaDLL.Lua.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            s.RawSet(idx);
        }
    }
}
