// Stand-in for the XLua bridge: ObjectTranslator, which moves values between C# and one Lua
// state. C# objects live in Lua as userdata holding an index into this translator's object list,
// under the metatable that the type's generated wrapper registers (or a plain one when the type
// has none); Lua tables and functions come to C# as LuaTable, LuaFunction or delegates.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using XLua.LuaDLL;

namespace XLua
{
    public partial class ObjectTranslator
    {
        // Key, in each metatable this translator makes, that marks its userdata as C# objects.
        static readonly IntPtr ObjectTag = new IntPtr(0x584C5542);

        readonly LuaEnv luaEnv;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> reverseMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<object, int> enumRefs = new Dictionary<object, int>();
        readonly Dictionary<Type, Action<IntPtr>> delayWrap = new Dictionary<Type, Action<IntPtr>>();
        readonly Dictionary<Type, int> typeMetaRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly HashSet<Type> loading = new HashSet<Type>();
        readonly Dictionary<IntPtr, WeakReference<DelegateBridgeBase>> bridges = new Dictionary<IntPtr, WeakReference<DelegateBridgeBase>>();
        static readonly Type generatedBridge = typeof(ObjectTranslator).Assembly.GetType("XLua.DelegateBridge");
        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

        public ObjectTranslator(LuaEnv luaenv, IntPtr L)
        {
            luaEnv = luaenv;
        }

        public void DelayWrapLoader(Type type, Action<IntPtr> loader)
        {
            delayWrap[type] = loader;
        }

        // Pushes f as a Lua function whose luaL_error return becomes a Lua error.
        internal void PushCSFunction(IntPtr L, lua_CSFunction f)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            luaEnv.PushBridge(L, "wrap");
            s.PushCFunction(LuaDLL.Lua.Native(f));
            s.Call(1, 1);
        }

        #region C# to Lua

        public void PushAny(IntPtr L, object o)
        {
            Push(L, o);
        }

        public void Push(IntPtr L, object o)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            switch (o)
            {
                case null: s.PushNil(); return;
                case LuaBase lb: lb.push(L); return;
                case string str: LuaDLL.Lua.lua_pushstring(L, str); return;
                case bool b: s.PushBoolean(b); return;
                case Enum e: PushEnum(L, e); return;
                case int i: s.PushInteger(i); return;
                case uint ui: s.PushInteger(ui); return;
                case long l: s.PushInteger(l); return;
                case ulong ul: s.PushInteger((long)ul); return;
                case short sh: s.PushInteger(sh); return;
                case ushort us: s.PushInteger(us); return;
                case byte by: s.PushInteger(by); return;
                case sbyte sb: s.PushInteger(sb); return;
                case char c: s.PushInteger(c); return;
                case float f: s.PushNumber(f); return;
                case double d: s.PushNumber(d); return;
                // Here a decimal becomes a double, losing any digits a double cannot hold, while
                // xLua keeps the whole decimal in a userdata.
                case decimal m: s.PushNumber((double)m); return;
            }
            PushObject(L, o);
        }

        // Each enum value is one userdata for the life of the state, so == compares values.
        void PushEnum(IntPtr L, object e)
        {
            LuaDLL.Lua.EnsureStack(L, 2);
            int reference;
            if (enumRefs.TryGetValue(e, out reference))
            {
                LuaDLL.Lua.lua_getref(L, reference);
                return;
            }
            PushNewUserData(L, e);
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            s.PushCopy(-1);
            enumRefs[e] = s.Ref(LuaRegistry.Index);
        }

        // A reference object keeps one userdata while Lua holds it; a boxed value gets its own.
        void PushObject(IntPtr L, object o)
        {
            LuaDLL.Lua.EnsureStack(L, 3);
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            int index;
            bool byReference = !o.GetType().IsValueType;
            if (byReference && reverseMap.TryGetValue(o, out index))
            {
                s.RawGetInteger(LuaRegistry.Index, luaEnv.cacheRef);
                s.RawGetInteger(-1, index);
                s.Remove(-2);
                if (s.Type(-1) == LuaType.UserData)
                    return;
                s.Pop(1);
            }
            index = PushNewUserData(L, o);
            if (byReference)
            {
                reverseMap[o] = index;
                s.RawGetInteger(LuaRegistry.Index, luaEnv.cacheRef);
                s.PushCopy(-2);
                s.RawSetInteger(-2, index);
                s.Pop(1);
            }
        }

        int PushNewUserData(IntPtr L, object o)
        {
            int index;
            if (freeSlots.Count > 0)
            {
                index = freeSlots.Pop();
                objects[index] = o;
            }
            else
            {
                index = objects.Count;
                objects.Add(o);
            }
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            IntPtr block = s.NewUserData(4);
            Marshal.WriteInt32(block, index);
            PushTypeMetatable(L, o.GetType());
            s.SetMetaTable(-2);
            return index;
        }

        // __gc of every C# object userdata: the object leaves the list.
        static int CollectObject(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (translator == null)
                return 0;
            int index = translator.UserDataIndex(L, 1);
            if (index >= 0 && index < translator.objects.Count)
            {
                object o = translator.objects[index];
                int mapped;
                if (o != null && !o.GetType().IsValueType && translator.reverseMap.TryGetValue(o, out mapped) && mapped == index)
                    translator.reverseMap.Remove(o);
                translator.objects[index] = null;
                translator.freeSlots.Push(index);
            }
            return 0;
        }

        static int ObjectToString(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            object o = translator.FastGetCSObj(L, 1);
            LuaDLL.Lua.lua_pushstring(L, o == null ? "null" : o.ToString() + ": " + translator.UserDataIndex(L, 1));
            return 1;
        }

        #endregion

        #region types and their metatables

        internal void PushTypeMetatable(IntPtr L, Type type)
        {
            int reference;
            if (!typeMetaRefs.TryGetValue(type, out reference))
            {
                // A registration nests the registrations of its base types and of the objects it
                // registers, each with its tables on the stack: room is asked for at every level.
                LuaDLL.Lua.EnsureStack(L, LuaDLL.Lua.LUA_MINSTACK);
                LoadWrapper(L, type);
                if (!typeMetaRefs.ContainsKey(type))
                    RegisterObjectByReflection(L, type);
                reference = typeMetaRefs[type];
            }
            LuaDLL.Lua.lua_getref(L, reference);
        }

        // Pushes the class table scripts reach as CS.<name>.
        internal void PushClassTable(IntPtr L, Type type)
        {
            int reference;
            if (!classRefs.TryGetValue(type, out reference))
            {
                LuaDLL.Lua.EnsureStack(L, LuaDLL.Lua.LUA_MINSTACK);
                LoadWrapper(L, type);
                if (!classRefs.ContainsKey(type))
                    RegisterClassByReflection(L, type);
                reference = classRefs[type];
            }
            LuaDLL.Lua.lua_getref(L, reference);
        }

        // Registers the type through its generated wrapper, handed over by DelayWrapLoader or
        // found by its generated name; a type without one is registered by reflection.
        void LoadWrapper(IntPtr L, Type type)
        {
            if (!loading.Add(type))
                return;
            try
            {
                Action<IntPtr> loader;
                if (!delayWrap.TryGetValue(type, out loader))
                {
                    Type wrap = type.Assembly.GetType("XLua.CSObjectWrap." + type.FullName.Replace(".", "").Replace("+", "") + "Wrap");
                    MethodInfo register = wrap == null ? null : wrap.GetMethod("__Register", BindingFlags.Public | BindingFlags.Static);
                    if (register != null)
                        loader = (Action<IntPtr>)Delegate.CreateDelegate(typeof(Action<IntPtr>), register);
                }
                delayWrap[type] = null;
                if (loader != null)
                    loader(L);
            }
            finally
            {
                loading.Remove(type);
            }
        }

        // From Utils.EndObjectRegister: the stack holds meta, methods, getters, setters.
        internal void FinishObjectMeta(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            int meta = s.GetTop() - 3;
            bool hasBase = type.BaseType != null && type.BaseType != typeof(object) && type.BaseType != typeof(ValueType) && type.BaseType != typeof(Enum);

            luaEnv.PushBridge(L, "obj_index");
            s.PushCopy(meta + 1);
            s.PushCopy(meta + 2);
            PushBaseMetaField(L, type, hasBase, "__index");
            s.Call(3, 1);
            s.SetField(meta, "__index");

            luaEnv.PushBridge(L, "obj_newindex");
            s.PushCopy(meta + 3);
            PushBaseMetaField(L, type, hasBase, "__newindex");
            s.Call(2, 1);
            s.SetField(meta, "__newindex");

            s.PushCFunction(LuaDLL.Lua.Native(CollectObject));
            s.SetField(meta, "__gc");
            if (s.GetField(meta, "__tostring") == LuaType.Nil)
            {
                PushCSFunction(L, ObjectToString);
                s.SetField(meta, "__tostring");
            }
            s.Pop(1);
            s.PushLightUserData(ObjectTag);
            s.PushBoolean(true);
            s.RawSet(meta);

            s.PushCopy(meta);
            typeMetaRefs[type] = s.Ref(LuaRegistry.Index);
            s.SetTop(meta - 1);
        }

        void PushBaseMetaField(IntPtr L, Type type, bool hasBase, string field)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            if (!hasBase)
            {
                s.PushNil();
                return;
            }
            PushTypeMetatable(L, type.BaseType);
            s.GetField(-1, field);
            s.Remove(-2);
        }

        // From Utils.EndClassRegister: the stack holds cls, meta, getters, setters.
        internal void FinishClassTable(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            int cls = s.GetTop() - 3;
            luaEnv.PushBridge(L, "cls_index");
            s.PushCopy(cls + 2);
            s.Call(1, 1);
            s.SetField(cls + 1, "__index");
            luaEnv.PushBridge(L, "cls_newindex");
            s.PushCopy(cls + 3);
            s.Call(1, 1);
            s.SetField(cls + 1, "__newindex");
            s.PushCopy(cls + 1);
            s.SetMetaTable(cls);
            s.PushCopy(cls);
            classRefs[type] = s.Ref(LuaRegistry.Index);
            s.SetTop(cls - 1);
        }

        // The C# half of the CS table: CS.a.b answers the class table of type a.b, nested types
        // written with dots as well.
        internal static int ImportType(IntPtr L)
        {
            try
            {
                string name = LuaDLL.Lua.lua_tostring(L, 1);
                Type type = FindType(name);
                if (type == null)
                    return 0;
                ObjectTranslatorPool.Instance.Find(L).PushClassTable(L, type);
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }

        static Type FindType(string name)
        {
            lock (typesByName)
            {
                Type type;
                if (typesByName.TryGetValue(name, out type))
                    return type;
                for (string candidate = name; type == null; )
                {
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        type = assembly.GetType(candidate);
                        if (type != null)
                            break;
                    }
                    int dot = candidate.LastIndexOf('.');
                    if (type != null || dot < 0)
                        break;
                    candidate = candidate.Substring(0, dot) + "+" + candidate.Substring(dot + 1);
                }
                typesByName[name] = type;
                return type;
            }
        }

        #endregion

        #region Lua to C#

        int UserDataIndex(IntPtr L, int index)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            if (s.Type(index) != LuaType.UserData)
                return -1;
            LuaDLL.Lua.EnsureStack(L, 2);
            if (!s.GetMetaTable(index))
                return -1;
            s.PushLightUserData(ObjectTag);
            bool ours = s.RawGet(-2) == LuaType.Boolean;
            s.Pop(2);
            return ours ? Marshal.ReadInt32(s.ToUserData(index)) : -1;
        }

        // The C# object a userdata holds, or null for any other value.
        public object FastGetCSObj(IntPtr L, int index)
        {
            int i = UserDataIndex(L, index);
            return i >= 0 && i < objects.Count ? objects[i] : null;
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            if (index < 0)
                index = s.GetTop() + index + 1;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            switch (s.Type(index))
            {
                case LuaType.Number:
                    {
                        bool integer = s.IsInteger(index);
                        if (target == typeof(object))
                            return integer ? (object)s.ToInteger(index) : s.ToNumber(index);
                        if (target.IsEnum)
                            return Enum.ToObject(target, LuaDLL.Lua.lua_toint64(L, index));
                        if (target == typeof(ulong))
                            return LuaDLL.Lua.lua_touint64(L, index);
                        if (integer && target != typeof(float) && target != typeof(double) && target != typeof(decimal))
                            return Convert.ChangeType(s.ToInteger(index), target);
                        if (target == typeof(string))
                            return LuaDLL.Lua.lua_tostring(L, index);
                        return Convert.ChangeType(integer ? s.ToInteger(index) : target == typeof(double) || target == typeof(float) || target == typeof(decimal) ? s.ToNumber(index) : Math.Truncate(s.ToNumber(index)), target);
                    }
                case LuaType.String:
                    if (target == typeof(byte[]))
                        return s.ToBuffer(index, false);
                    return LuaDLL.Lua.lua_tostring(L, index);
                case LuaType.Boolean:
                    return s.ToBoolean(index);
                case LuaType.Table:
                    LuaDLL.Lua.EnsureStack(L, 1);
                    s.PushCopy(index);
                    return new LuaTable(s.Ref(LuaRegistry.Index), luaEnv);
                case LuaType.Function:
                    if (typeof(Delegate).IsAssignableFrom(target))
                        return GetDelegate(L, index, target);
                    LuaDLL.Lua.EnsureStack(L, 1);
                    s.PushCopy(index);
                    return new LuaFunction(s.Ref(LuaRegistry.Index), luaEnv);
                case LuaType.UserData:
                    {
                        object o = FastGetCSObj(L, index);
                        if (o != null && target != typeof(object) && o is Enum && !target.IsInstanceOfType(o) && target.IsPrimitive)
                            return Convert.ChangeType(o, target);
                        return o;
                    }
                case LuaType.LightUserData:
                    return s.ToUserData(index);
            }
            return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public T[] GetParams<T>(IntPtr L, int index)
        {
            int top = LuaDLL.Lua.lua_gettop(L);
            T[] result = new T[Math.Max(0, top - index + 1)];
            for (int i = 0; i < result.Length; i++)
                Get(L, index + i, out result[i]);
            return result;
        }

        // The values above oldTop, as C# objects.
        internal object[] PopValues(IntPtr L, int oldTop)
        {
            int top = LuaDLL.Lua.lua_gettop(L);
            object[] values = new object[top - oldTop];
            for (int i = 0; i < values.Length; i++)
                values[i] = GetObject(L, oldTop + 1 + i, typeof(object));
            return values;
        }

        public bool Assignable<T>(IntPtr L, int index)
        {
            return Assignable(L, index, typeof(T));
        }

        public bool Assignable(IntPtr L, int index, Type type)
        {
            if (type == typeof(object))
                return true;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            switch (LuaDLL.Lua.lua_type(L, index))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return !type.IsValueType || target != type;
                case LuaTypes.LUA_TNUMBER:
                    return (target.IsPrimitive && target != typeof(bool) && target != typeof(IntPtr) && target != typeof(UIntPtr)) || target.IsEnum || target == typeof(decimal);
                case LuaTypes.LUA_TSTRING:
                    return target == typeof(string) || target == typeof(byte[]);
                case LuaTypes.LUA_TBOOLEAN:
                    return target == typeof(bool);
                case LuaTypes.LUA_TTABLE:
                    return target.IsAssignableFrom(typeof(LuaTable));
                case LuaTypes.LUA_TFUNCTION:
                    return typeof(Delegate).IsAssignableFrom(target) || target.IsAssignableFrom(typeof(LuaFunction));
                case LuaTypes.LUA_TUSERDATA:
                    return target.IsInstanceOfType(FastGetCSObj(L, index));
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return target == typeof(IntPtr);
            }
            return false;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return (T)(object)GetDelegate(L, index, typeof(T));
        }

        // One bridge per Lua function while C# holds it, one delegate per bridge and type: the same
        // function given twice answers the same delegate, so `-=` finds it.
        Delegate GetDelegate(IntPtr L, int index, Type type)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            LuaType luaType = s.Type(index);
            if (luaType == LuaType.UserData)
                return FastGetCSObj(L, index) as Delegate;
            if (luaType != LuaType.Function)
                return null;
            IntPtr key = s.ToPointer(index);
            WeakReference<DelegateBridgeBase> weak;
            DelegateBridgeBase bridge;
            if (!bridges.TryGetValue(key, out weak) || !weak.TryGetTarget(out bridge))
            {
                LuaDLL.Lua.EnsureStack(L, 1);
                s.PushCopy(index);
                int reference = s.Ref(LuaRegistry.Index);
                bridge = generatedBridge != null
                    ? (DelegateBridgeBase)Activator.CreateInstance(generatedBridge, reference, luaEnv)
                    : new DelegateBridgeBase(reference, luaEnv);
                bridges[key] = new WeakReference<DelegateBridgeBase>(bridge);
            }
            return bridge.DelegateOf(type);
        }

        #endregion

        #region value types written back into Lua

        // A value passed by ref comes back into the userdata (boxed copy) it came from.
        void Update(IntPtr L, int index, object value)
        {
            int i = UserDataIndex(L, index);
            if (i >= 0 && i < objects.Count)
                objects[i] = value;
        }

        #endregion
    }

    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();

        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        internal void Add(IntPtr L, ObjectTranslator translator)
        {
            lock (translators)
                translators[L] = translator;
        }

        // Only this translator's entry: a state closed on one thread may already have its
        // address reused by a state opened on another.
        internal void Remove(IntPtr L, ObjectTranslator translator)
        {
            lock (translators)
            {
                ObjectTranslator current;
                if (translators.TryGetValue(L, out current) && current == translator)
                    translators.Remove(L);
            }
        }

        // The translator of L's state; a coroutine's L is found through its main thread.
        public ObjectTranslator Find(IntPtr L)
        {
            lock (translators)
            {
                ObjectTranslator translator;
                if (translators.TryGetValue(L, out translator))
                    return translator;
                KeraLua.Lua s = LuaDLL.Lua.S(L);
                s.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.MainThread);
                IntPtr main = s.ToPointer(-1);
                s.Pop(1);
                translators.TryGetValue(main, out translator);
                return translator;
            }
        }
    }
}
