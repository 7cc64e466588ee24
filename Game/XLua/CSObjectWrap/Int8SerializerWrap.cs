/*
 * Binds the static Int8Serializer API into Lua. __Register places seven callbacks and the type
 * object in the class table. Each callback reads its arguments from the Lua stack, calls a C#
 * overload and pushes the results back. Where one Lua name covers several overloads, the callback
 * tests argument count and types in a fixed order, and the first branch that matches decides the
 * overload. Read callbacks return only the value for a ViIStream, but a success flag followed by
 * the value for a ViStringIStream. C# exceptions and unmatched arguments both end as Lua errors.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Exposes Int8Serializer to Lua as static functions only; no instance members are registered,
    /// and constructing it from Lua raises an error.
    /// </summary>
    public class Int8SerializerWrap
    {
        /// <summary>
        /// Builds the type's tables for one Lua state. The object-register pair, with zero counts
        /// and null callbacks, leaves nothing on instances. Every class entry is written to the
        /// table addressed by Utils.CLS_IDX, so the RegisterFunc and RegisterObject calls have to
        /// stay between BeginClassRegister and EndClassRegister.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // Finds the translator bound to this Lua state; it moves values between the Lua stack
            // and C# objects here and in every callback below.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Int8Serializer);

            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 8 is the count of class-level entries that follow: seven functions and
            // UnderlyingSystemType.
            Utils.BeginClassRegister(type, L, __CreateInstance, 8, 0, 0);
            // Each Lua name maps to one callback. Where C# has several overloads under a name,
            // that callback picks among them at call time, so adding an overload means adding a
            // branch there, not a new entry here.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadInt8", _m_ReadInt8_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncInt8", _m_ReadEncInt8_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListInt8", _m_ReadListInt8_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncInt8", _m_ReadListEncInt8_xlua_st_);
            // Stores the C# Type object itself in the class table, so Lua code can reach the
            // reflected type through this entry.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// MonoPInvokeCallback marks a static method that native Lua code calls back into, which
        /// ahead-of-time compiled builds need; every callback in this class carries it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            // Lua cannot create this type; calling it as a constructor raises this error.
            return LuaAPI.luaL_error(L, "Int8Serializer does not have a constructor!");
        }

        /// <summary>
        /// Accepts two arguments, a stream and a value. A plain Lua number always takes the first
        /// branch, because it is tested with lua_type before any translator check. So
        /// Append(stream, 5) writes the sbyte 5 and never reaches the EncInt8 or list branches.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Append_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Arguments occupy stack slots 1 to argCount. Every branch requires exactly two, with
            // the stream in slot 1 and the value in slot 2.
            int argCount = LuaAPI.lua_gettop(L);

            try
            {
                if (argCount == 2 && translator.Assignable<ViOStream>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    ViOStream stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // The Lua integer is cut to 8 bits here, so 200 is written as -56 and 256 as
                    // 0.
                    sbyte value = (sbyte)LuaAPI.xlua_tointeger(L, 2);

                    Int8Serializer.Append(stream, value);
                    // Returning 0 tells Lua the call yields no results.
                    return 0;
                }
                // Reached only when slot 2 is not a Lua number. A value the translator accepts as
                // EncInt8 is taken here before either list type is tried.
                if (argCount == 2 && translator.Assignable<ViOStream>(L, 1) && translator.Assignable<EncInt8>(L, 2))
                {
                    ViOStream stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    EncInt8 value;
                    translator.Get<EncInt8>(L, 2, out value);

                    Int8Serializer.Append(stream, value);
                    return 0;
                }
                // The list branches come after the single-value branches and are tried sbyte list
                // first, then EncInt8 list.
                if (argCount == 2 && translator.Assignable<ViOStream>(L, 1) && translator.Assignable<List<sbyte>>(L, 2))
                {
                    ViOStream stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<sbyte> values = (List<sbyte>)translator.GetObject(L, 2, typeof(List<sbyte>));

                    Int8Serializer.Append(stream, values);
                    return 0;
                }
                if (argCount == 2 && translator.Assignable<ViOStream>(L, 1) && translator.Assignable<List<EncInt8>>(L, 2))
                {
                    ViOStream stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<EncInt8> values = (List<EncInt8>)translator.GetObject(L, 2, typeof(List<EncInt8>));

                    Int8Serializer.Append(stream, values);
                    return 0;
                }
            }
            catch (Exception e)
            {
                // Any C# exception becomes a Lua error that carries its text, so it never crosses
                // the native boundary.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            // Reached only when no branch matched, for example with the wrong number of arguments
            // or a stream of another type.
            return LuaAPI.luaL_error(L, "invalid arguments to Int8Serializer.Append!");
        }

        /// <summary>
        /// Unlike the other callbacks, this one neither counts nor checks its arguments. It reads
        /// slots 1 and 2 directly and ignores any further slots. A value of the wrong type makes a
        /// cast throw, and the catch reports that as a C# exception rather than as invalid
        /// arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

            try
            {
                ViOStream stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                List<sbyte> values = (List<sbyte>)translator.GetObject(L, 2, typeof(List<sbyte>));

                Int8Serializer.AppendList(stream, values);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// A stream the translator accepts as ViIStream always takes the first branch and yields
        /// just the value, and the bool result, if any, is dropped. Only a stream that fails that
        /// test but passes the ViStringIStream test gets the success flag as well.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ReadInt8_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int argCount = LuaAPI.lua_gettop(L);

            try
            {
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    sbyte value;

                    Int8Serializer.ReadInt8(stream, out value);
                    // The sbyte widens to a Lua integer with its sign kept, so a stored -1 comes
                    // back as -1, not 255.
                    LuaAPI.xlua_pushinteger(L, value);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    sbyte value;

                    bool ok = Int8Serializer.ReadInt8(stream, out value);
                    LuaAPI.lua_pushboolean(L, ok);
                    // The flag comes first, so Lua code reads it as "local ok, v = ...".
                    LuaAPI.xlua_pushinteger(L, value);
                    // Returning 2 makes both pushed values the call's results, in push order.
                    return 2;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Int8Serializer.ReadInt8!");
        }

        /// <summary>
        /// Each branch expects exactly one argument, and the first branch whose test passes decides
        /// the overload. A stream accepted as ViIStream yields the sbyte value, while a stream that
        /// fails that test but is accepted as ViStringIStream yields the flag and the sbyte value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Read_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int argCount = LuaAPI.lua_gettop(L);
            // These start as default values so the ref reads have something to fill in.
            EncInt8 encValue = default(EncInt8);
            EncInt8 encStringValue = default(EncInt8);

            try
            {
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    sbyte value;

                    Int8Serializer.Read(stream, out value);
                    // The sbyte is pushed as a Lua integer, so it arrives in Lua as -128 to 127.
                    LuaAPI.xlua_pushinteger(L, value);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));

                    Int8Serializer.Read(stream, out encValue);
                    translator.Push(L, encValue);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<sbyte> values;

                    Int8Serializer.Read(stream, out values);
                    translator.Push(L, values);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncInt8> values;

                    Int8Serializer.Read(stream, out values);
                    translator.Push(L, values);
                    return 1;
                }
                // Reached only after the ViIStream test above has failed. It pushes the success
                // flag, then the value, as two results.
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    sbyte value;

                    bool ok = Int8Serializer.Read(stream, out value);
                    LuaAPI.lua_pushboolean(L, ok);
                    LuaAPI.xlua_pushinteger(L, value);
                    return 2;
                }
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));

                    bool ok = Int8Serializer.Read(stream, out encStringValue);
                    LuaAPI.lua_pushboolean(L, ok);
                    translator.Push(L, encStringValue);
                    return 2;
                }
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<sbyte> values;

                    bool ok = Int8Serializer.Read(stream, out values);
                    LuaAPI.lua_pushboolean(L, ok);
                    translator.Push(L, values);
                    return 2;
                }
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncInt8> values;

                    bool ok = Int8Serializer.Read(stream, out values);
                    LuaAPI.lua_pushboolean(L, ok);
                    translator.Push(L, values);
                    return 2;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Int8Serializer.Read!");
        }

        /// <summary>
        /// Follows the same two-way pattern as ReadInt8, but the value is an EncInt8 that
        /// translator.Push hands to Lua in its own form rather than as a plain integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ReadEncInt8_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int argCount = LuaAPI.lua_gettop(L);
            // Both targets are declared before the try with default values, one for each stream
            // kind, and each is filled by its out call.
            EncInt8 encValue = default(EncInt8);
            EncInt8 encStringValue = default(EncInt8);

            try
            {
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));

                    Int8Serializer.ReadEncInt8(stream, out encValue);
                    translator.Push(L, encValue);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));

                    bool ok = Int8Serializer.ReadEncInt8(stream, out encStringValue);
                    LuaAPI.lua_pushboolean(L, ok);
                    // The flag is pushed even when it is false, so Lua code has to check it before
                    // trusting the value that follows.
                    translator.Push(L, encStringValue);
                    return 2;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Int8Serializer.ReadEncInt8!");
        }

        /// <summary>
        /// Returns the whole list through translator.Push rather than building a Lua table here.
        /// The ViStringIStream form puts the success flag in front of it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ReadListInt8_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int argCount = LuaAPI.lua_gettop(L);

            try
            {
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<sbyte> values;

                    Int8Serializer.ReadListInt8(stream, out values);
                    translator.Push(L, values);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<sbyte> values;

                    bool ok = Int8Serializer.ReadListInt8(stream, out values);
                    LuaAPI.lua_pushboolean(L, ok);
                    // The list is pushed whatever ok is, so a caller in Lua must test the first
                    // result before using the second.
                    translator.Push(L, values);
                    return 2;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Int8Serializer.ReadListInt8!");
        }

        /// <summary>
        /// Mirrors ReadListInt8 with EncInt8 elements. A ViIStream yields only the list, and a
        /// ViStringIStream yields the flag and then the list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ReadListEncInt8_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int argCount = LuaAPI.lua_gettop(L);

            try
            {
                if (argCount == 1 && translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncInt8> values;

                    Int8Serializer.ReadListEncInt8(stream, out values);
                    translator.Push(L, values);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncInt8> values;

                    bool ok = Int8Serializer.ReadListEncInt8(stream, out values);
                    LuaAPI.lua_pushboolean(L, ok);
                    translator.Push(L, values);
                    return 2;
                }
            }
            catch (Exception e)
            {
                // As in every callback, the concatenation uses the exception's ToString, so the
                // Lua error text carries its type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            // Reached when argCount is not 1, or when the one argument passes neither stream test,
            // for example a call with no stream or with two arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to Int8Serializer.ReadListEncInt8!");
        }
    }
}
