// Stand-in for the XLua bridge: the reflection path. A public type without a generated wrapper
// still reaches Lua: its object metatable gets the type's public instance methods (by name, all
// overloads), fields and properties (get and set), its class table the public static ones; the
// base type's members come through the base chain as for wrapped types. An overload is chosen by
// argument count and the translator's Assignable/GetObject conversions, the first that fits in
// declaration order; out and ref parameters come back after the return value, and parameters with
// a default value may be left off. Calling the class table (CS.T(...)) runs a public constructor,
// chosen the same way.
using System;
using System.Collections.Generic;
using System.Reflection;
using KeraLua;
using XLua.LuaDLL;

namespace XLua
{
    public partial class ObjectTranslator
    {
        // One entry per registered member: Lua closures carry the entry's number, not the member.
        sealed class ReflectedMember
        {
            public MethodBase[] Methods;
            public FieldInfo Field;
            public PropertyInfo Property;
            public bool IsStatic;
            public bool IsConstructor;
        }

        readonly List<ReflectedMember> reflected = new List<ReflectedMember>();

        // In place of Begin/EndObjectRegister's generated registrations.
        void RegisterObjectByReflection(IntPtr L, Type type)
        {
            Utils.BeginObjectRegister(type, L, this, 0, 0, 0, 0);
            if (type.IsVisible)
                RegisterMembers(L, type, BindingFlags.Instance, Utils.METHOD_IDX, Utils.GETTER_IDX, Utils.SETTER_IDX);
            Utils.EndObjectRegister(type, L, this, null, null, null, null, null);
        }

        // In place of Begin/EndClassRegister's generated registrations.
        void RegisterClassByReflection(IntPtr L, Type type)
        {
            Utils.BeginClassRegister(type, L, null, 1, 0, 0);
            Utils.RegisterObject(L, this, Utils.CLS_IDX, "UnderlyingSystemType", type);
            ConstructorInfo[] constructors = type.IsAbstract ? new ConstructorInfo[0] : type.GetConstructors();
            if (type.IsVisible && constructors.Length > 0)
                RegisterMember(L, Utils.CLS_META_IDX, "__call", CallMethod, new ReflectedMember { Methods = constructors, IsConstructor = true });
            if (type.IsVisible)
                RegisterMembers(L, type, BindingFlags.Static, Utils.CLS_IDX, Utils.CLS_GETTER_IDX, Utils.CLS_SETTER_IDX);
            Utils.EndClassRegister(type, L, this);
        }

        void RegisterMembers(IntPtr L, Type type, BindingFlags kind, int methodIdx, int getterIdx, int setterIdx)
        {
            BindingFlags declared = BindingFlags.Public | BindingFlags.DeclaredOnly | kind;
            bool isStatic = kind == BindingFlags.Static;
            // A name declared here brings every overload of that name, inherited ones included.
            HashSet<string> names = new HashSet<string>();
            foreach (MethodInfo m in type.GetMethods(declared))
                if (!m.IsSpecialName && !m.IsGenericMethodDefinition)
                    names.Add(m.Name);
            foreach (string name in names)
            {
                List<MethodInfo> overloads = new List<MethodInfo>();
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | kind))
                    if (m.Name == name && !m.IsSpecialName && !m.IsGenericMethodDefinition)
                        overloads.Add(m);
                RegisterMember(L, methodIdx, name, CallMethod, new ReflectedMember { Methods = overloads.ToArray(), IsStatic = isStatic });
            }
            foreach (FieldInfo f in type.GetFields(declared))
            {
                ReflectedMember member = new ReflectedMember { Field = f, IsStatic = isStatic };
                RegisterMember(L, getterIdx, f.Name, GetMember, member);
                if (!f.IsInitOnly && !f.IsLiteral)
                    RegisterMember(L, setterIdx, f.Name, SetMember, member);
            }
            foreach (PropertyInfo p in type.GetProperties(declared))
            {
                if (p.GetIndexParameters().Length > 0)
                    continue;
                ReflectedMember member = new ReflectedMember { Property = p, IsStatic = isStatic };
                if (p.GetGetMethod() != null)
                    RegisterMember(L, getterIdx, p.Name, GetMember, member);
                if (p.GetSetMethod() != null)
                    RegisterMember(L, setterIdx, p.Name, SetMember, member);
            }
        }

        // t[name] = function(...) return f(id, ...) end, t at idx.
        void RegisterMember(IntPtr L, int idx, string name, lua_CSFunction f, ReflectedMember member)
        {
            KeraLua.Lua s = LuaDLL.Lua.S(L);
            idx = s.AbsIndex(idx);
            LuaDLL.Lua.EnsureStack(L, 4);
            LuaDLL.Lua.lua_pushstring(L, name);
            luaEnv.PushBridge(L, "bind");
            PushCSFunction(L, f);
            s.PushInteger(reflected.Count);
            reflected.Add(member);
            s.Call(2, 1);
            s.RawSet(idx);
        }

        static ReflectedMember MemberAt(IntPtr L, out ObjectTranslator translator)
        {
            translator = ObjectTranslatorPool.Instance.Find(L);
            return translator.reflected[(int)LuaDLL.Lua.S(L).ToInteger(1)];
        }

        // (id, self, args...) for an instance method, (id, args...) for a static one, (id, class
        // table, args...) for a constructor.
        static int CallMethod(IntPtr L)
        {
            ObjectTranslator translator;
            ReflectedMember member = MemberAt(L, out translator);
            int first = member.IsStatic ? 2 : 3;
            int given = LuaDLL.Lua.lua_gettop(L) - first + 1;
            object self = member.IsStatic || member.IsConstructor ? null : translator.FastGetCSObj(L, 2);
            try
            {
                foreach (MethodBase method in member.Methods)
                {
                    if (!method.IsStatic && !member.IsConstructor && !method.DeclaringType.IsInstanceOfType(self))
                        continue;
                    ParameterInfo[] parameters = method.GetParameters();
                    if (!translator.Fits(L, parameters, first, given))
                        continue;
                    object[] args = new object[parameters.Length];
                    int luaIndex = first;
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        Type p = parameters[i].ParameterType;
                        if (p.IsByRef && parameters[i].IsOut)
                            continue;
                        args[i] = luaIndex - first < given
                            ? translator.GetObject(L, luaIndex++, p.IsByRef ? p.GetElementType() : p)
                            : parameters[i].DefaultValue;
                    }
                    ConstructorInfo constructor = method as ConstructorInfo;
                    object result = constructor != null ? constructor.Invoke(args) : method.Invoke(self, args);
                    int pushed = 0;
                    LuaDLL.Lua.EnsureStack(L, parameters.Length + 1);
                    if (constructor != null || ((MethodInfo)method).ReturnType != typeof(void))
                    {
                        translator.Push(L, result);
                        pushed++;
                    }
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        if (parameters[i].ParameterType.IsByRef)
                        {
                            translator.Push(L, args[i]);
                            pushed++;
                        }
                    }
                    return pushed;
                }
            }
            catch (Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + (e is TargetInvocationException ? e.InnerException : e));
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + member.Methods[0].DeclaringType.Name + "." + member.Methods[0].Name + "!");
        }

        // The Lua values from first on match the parameters that are not out, in count and type;
        // trailing parameters with a default value may be left off.
        bool Fits(IntPtr L, ParameterInfo[] parameters, int first, int given)
        {
            int luaIndex = first;
            foreach (ParameterInfo parameter in parameters)
            {
                Type p = parameter.ParameterType;
                if (p.IsByRef && parameter.IsOut)
                    continue;
                if (luaIndex - first >= given && parameter.IsOptional)
                    continue;
                if (luaIndex - first >= given || !Assignable(L, luaIndex, p.IsByRef ? p.GetElementType() : p))
                    return false;
                luaIndex++;
            }
            return luaIndex - first == given;
        }

        // (id, self) for an instance field or property, (id) for a static one.
        static int GetMember(IntPtr L)
        {
            ObjectTranslator translator;
            ReflectedMember member = MemberAt(L, out translator);
            object self = member.IsStatic ? null : translator.FastGetCSObj(L, 2);
            try
            {
                translator.Push(L, member.Field != null ? member.Field.GetValue(self) : member.Property.GetValue(self));
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + (e is TargetInvocationException ? e.InnerException : e));
            }
        }

        // (id, self, value) for an instance field or property, (id, value) for a static one.
        static int SetMember(IntPtr L)
        {
            ObjectTranslator translator;
            ReflectedMember member = MemberAt(L, out translator);
            object self = member.IsStatic ? null : translator.FastGetCSObj(L, 2);
            int valueIndex = member.IsStatic ? 2 : 3;
            Type valueType = member.Field != null ? member.Field.FieldType : member.Property.PropertyType;
            if (!translator.Assignable(L, valueIndex, valueType))
                return LuaDLL.Lua.luaL_error(L, "invalid value for " + valueType.Name + " " + (member.Field != null ? member.Field.Name : member.Property.Name) + "!");
            try
            {
                object value = translator.GetObject(L, valueIndex, valueType);
                if (member.Field != null)
                    member.Field.SetValue(self, value);
                else
                    member.Property.SetValue(self, value);
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + (e is TargetInvocationException ? e.InnerException : e));
            }
        }
    }
}
