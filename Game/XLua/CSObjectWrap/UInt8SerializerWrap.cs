/*
 * Exposes the static methods of UInt8Serializer to Lua. __Register fills a class table with one
 * callback per method name. Each callback reads its arguments off the Lua stack, picks an overload
 * by argument count and type, calls UInt8Serializer, and pushes the results back. Writes take a
 * ViOStream first and push nothing. Reads take a ViIStream or a ViStringIStream: the ViIStream
 * forms push the value read, and the ViStringIStream forms push a boolean result before that
 * value. C# exceptions and arguments that match no overload both end in a Lua error naming the
 * method.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using System.Collections.Generic;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;
    
    /// <summary>
    /// Holds only static callbacks, and the instance constructor below does nothing, so no state is
    /// shared between calls beyond what the Lua state L carries.
    /// </summary>
    public class UInt8SerializerWrap
    {
        public UInt8SerializerWrap()
        {
        }
        
        /// <summary>
        /// Registers UInt8Serializer for the Lua state L. The object half registers no instance
        /// members, because every exposed member is static. The class half adds the seven static
        /// functions under their C# names, passes __CreateInstance as the constructor, and stores
        /// the Type. Each Begin call must come before its matching End call, and this method must
        /// run before Lua code uses these names.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
			// The translator belongs to this Lua state and converts between stack values and C#
			// objects. Every callback looks it up from L when it is called.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(UInt8Serializer), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(UInt8Serializer), L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(typeof(UInt8Serializer), L, __CreateInstance, 8, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadUInt8", _m_ReadUInt8_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncUInt8", _m_ReadEncUInt8_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListUInt8", _m_ReadListUInt8_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncUInt8", _m_ReadListEncUInt8_xlua_st_);
            // Exposes the System.Type object of UInt8Serializer to Lua under this key, next to the
            // static functions.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UInt8Serializer));
            
			Utils.EndClassRegister(typeof(UInt8Serializer), L, translator);
        }
        
        /// <summary>
        /// The attribute marks the method as a native callback, so it can be handed to Lua in
        /// ahead-of-time builds such as IL2CPP.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // Reached when Lua calls the class table as a constructor. luaL_error raises a Lua
            // error with this message, so Lua can never create an instance.
            return XLua.LuaDLL.Lua.luaL_error(L, "UInt8Serializer does not have a constructor!");
        }
        
        /// <summary>
        /// Backs Lua's UInt8Serializer.Append(dst, x). Branches are tried in order and the first
        /// whose count and type checks pass runs. In that order, x can be a Lua number written as
        /// one byte, an EncUInt8, a List&lt;byte&gt; or a List&lt;EncUInt8&gt;. Each branch returns
        /// 0 because it pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Append_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                // lua_gettop gives the number of arguments on the stack. Any count other than 2
                // fails every branch and falls through to the invalid-arguments error.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The number test comes first, so whenever argument 1 is a ViOStream, a plain Lua
                // number always takes the byte path.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    ViOStream dst = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // lua_tonumber yields a double, and the byte cast drops the fraction, so a Lua
                    // value of 7.9 is written as 7.
                    byte val = (byte)LuaAPI.lua_tonumber(L, 2);
                    
                    UInt8Serializer.Append( dst, val );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<EncUInt8>(L, 2))
                {
                    ViOStream dst = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    EncUInt8 val;translator.Get(L, 2, out val);
                    
                    UInt8Serializer.Append( dst, val );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<List<byte>>(L, 2))
                {
                    ViOStream dst = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<byte> vals = (List<byte>)translator.GetObject(L, 2, typeof(List<byte>));
                    
                    UInt8Serializer.Append( dst, vals );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<List<EncUInt8>>(L, 2))
                {
                    ViOStream dst = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<EncUInt8> vals = (List<EncUInt8>)translator.GetObject(L, 2, typeof(List<EncUInt8>));
                    
                    UInt8Serializer.Append( dst, vals );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception gen_e) {
                // Any C# exception becomes a Lua error whose message carries the exception text,
                // including one thrown inside UInt8Serializer during the call.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when no branch matched both the argument count and the argument types.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt8Serializer.Append!");
        }
        
        /// <summary>
        /// Backs AppendList(dst, vals). Arguments at indexes 1 and 2 are converted directly,
        /// without the count and type checks the other callbacks make, and nothing is returned to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                
                
                    ViOStream dst = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<byte> vals = (List<byte>)translator.GetObject(L, 2, typeof(List<byte>));
                    
                    UInt8Serializer.AppendList( dst, vals );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Backs ReadUInt8. With a ViIStream it pushes only the byte read, as one result. With a
        /// ViStringIStream it pushes the method's boolean result and then the byte, so Lua receives
        /// two values, as in ok, v = UInt8Serializer.ReadUInt8(s).
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadUInt8_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The ViIStream test runs first, so an argument that passes both stream tests
                // takes the one-result path.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    byte val;
                    UInt8Serializer.ReadUInt8( src, out val );
                    
                    
                    // The byte is pushed as a Lua integer, so Lua sees a value from 0 to 255.
                    LuaAPI.xlua_pushinteger(L, val);
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream str = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    byte val;
                    
                        // The boolean is pushed before the value, making it the first result in
                        // Lua. The value is pushed afterwards whatever the boolean was.
                        var gen_ret = UInt8Serializer.ReadUInt8( str, out val );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    LuaAPI.xlua_pushinteger(L, val);
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt8Serializer.ReadUInt8!");
        }
        
        /// <summary>
        /// Backs Read, which C# overloads by the type of its out parameter: byte, EncUInt8,
        /// List&lt;byte&gt; or List&lt;EncUInt8&gt;. Lua passes only the stream, so the tests can
        /// only tell ViIStream from ViStringIStream. For each stream type, the first branch written
        /// for it is the one that runs. A ViIStream call therefore returns a byte, and a
        /// ViStringIStream call returns a boolean followed by a byte.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Read_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                // One argument is required. A stream of the wrong type, or extra arguments,
                // reaches the invalid-arguments error.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    byte val;
                    UInt8Serializer.Read( src, out val );
                    
                    
                    LuaAPI.xlua_pushinteger(L, val);
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncUInt8 val = new EncUInt8();
                    UInt8Serializer.Read( src, out val );
                    
                    
                    translator.Push(L, val);
                        
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<byte> vals;
                    UInt8Serializer.Read( src, out vals );
                    
                    
                    translator.Push(L, vals);
                        
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncUInt8> vals;
                    UInt8Serializer.Read( src, out vals );
                    
                    
                    translator.Push(L, vals);
                        
                    
                    return 1;
                }
                // The ViStringIStream branches follow the same two-result rule as ReadUInt8: the
                // boolean first, then the value read.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream str = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    byte val;
                    
                        var gen_ret = UInt8Serializer.Read( str, out val );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    LuaAPI.xlua_pushinteger(L, val);
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream str = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncUInt8 val = new EncUInt8();
                    
                        var gen_ret = UInt8Serializer.Read( str, out val );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, val);
                        
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream str = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<byte> vals;
                    
                        var gen_ret = UInt8Serializer.Read( str, out vals );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, vals);
                        
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream str = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncUInt8> vals;
                    
                        var gen_ret = UInt8Serializer.Read( str, out vals );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, vals);
                        
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt8Serializer.Read!");
        }
        
        /// <summary>
        /// Backs ReadEncUInt8. A ViIStream call returns only the EncUInt8, and a ViStringIStream
        /// call returns the boolean and then the EncUInt8. The value goes back through
        /// translator.Push rather than as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadEncUInt8_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncUInt8 val = new EncUInt8();
                    UInt8Serializer.ReadEncUInt8( src, out val );
                    
                    
                    translator.Push(L, val);
                        
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream src = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncUInt8 val = new EncUInt8();
                    
                        var gen_ret = UInt8Serializer.ReadEncUInt8( src, out val );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, val);
                        
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt8Serializer.ReadEncUInt8!");
        }
        
        /// <summary>
        /// Backs ReadListUInt8. The List&lt;byte&gt; read is pushed through translator.Push. The
        /// ViStringIStream form adds the boolean result in front of it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadListUInt8_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<byte> vals;
                    UInt8Serializer.ReadListUInt8( src, out vals );
                    
                    
                    translator.Push(L, vals);
                        
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream src = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<byte> vals;
                    
                        var gen_ret = UInt8Serializer.ReadListUInt8( src, out vals );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, vals);
                        
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt8Serializer.ReadListUInt8!");
        }
        
        /// <summary>
        /// Backs ReadListEncUInt8 with the same shape: the list alone for a ViIStream, and the
        /// boolean then the list for a ViStringIStream.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadListEncUInt8_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream src = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncUInt8> vals;
                    UInt8Serializer.ReadListEncUInt8( src, out vals );
                    
                    
                    translator.Push(L, vals);
                        
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream src = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncUInt8> vals;
                    
                        var gen_ret = UInt8Serializer.ReadListEncUInt8( src, out vals );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    translator.Push(L, vals);
                        
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt8Serializer.ReadListEncUInt8!");
        }
		
		
		
		
    }
}
