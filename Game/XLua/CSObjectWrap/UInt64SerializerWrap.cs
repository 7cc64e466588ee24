/*
 * Exposes the static methods of UInt64Serializer to Lua through XLua. __Register installs a class
 * table of eight callbacks plus UnderlyingSystemType, with no instance members and a constructor
 * that only raises an error. Each callback gets the ObjectTranslator bound to the calling Lua
 * state and runs the first branch whose argument count and type checks pass. AppendList,
 * ReadListUInt64 and ReadListUint64 instead convert without checks. Each callback then calls the
 * serializer and pushes the results. ulong values cross through lua_touint64 and lua_pushuint64,
 * while EncUInt64 values and lists go through the translator. Reads from a ViStringIStream return
 * the serializer's boolean before the value, and C# exceptions or unmatched arguments become Lua
 * errors.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Carries no state; everything except the empty constructor is static and works on the Lua
    /// state handed to each callback.
    /// </summary>
    public class UInt64SerializerWrap
    {
		public UInt64SerializerWrap()
		{
		}
		
		/// <summary>
		/// Must run for a Lua state before scripts can call these functions. The object side is
		/// registered empty (zero counts, null handlers), so a UInt64Serializer instance seen by
		/// Lua exposes no members. The class count of 9 equals the eight RegisterFunc calls plus
		/// UnderlyingSystemType.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UInt64Serializer);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);			
			
			
            Utils.EndObjectRegister(type, L, translator, null, null, null, null,
                null);

            // __CreateInstance is passed as the constructor, so UInt64Serializer(...) in Lua
            // raises an error.
            Utils.BeginClassRegister(type, L, __CreateInstance, 9, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadUInt64", _m_ReadUInt64_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncUInt64", _m_ReadEncUInt64_xlua_st_);
            // ReadListUInt64 and ReadListUint64 differ only by letter case and are separate Lua
            // names: the first takes a ViIStream, the second a ViStringIStream.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListUInt64", _m_ReadListUInt64_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncUInt64", _m_ReadListEncUInt64_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListUint64", _m_ReadListUint64_xlua_st_);
			
			// Exposes the C# Type object as UInt64Serializer.UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UInt64Serializer));
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		
		
		
		
		/// <summary>
		/// The attribute lets this static method be passed to native Lua code as a lua_CSFunction.
		/// It always raises a Lua error, so no UInt64Serializer is created through this
		/// constructor.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "UInt64Serializer does not have a constructor!");
        }
        
		
		
		
        
        /// <summary>
        /// Serves Lua Append(stream, value) for four C# overloads. Exactly two arguments are
        /// needed, with a ViOStream first. The second is tested, in order, as a number or 64-bit
        /// integer, an EncUInt64, a List&lt;ulong&gt; and a List&lt;EncUInt64&gt;, and the first
        /// passing test chooses the overload. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Append_xlua_st_(RealStatePtr L)
        {
            // The translator is tied to this Lua state and converts stack slots to C# objects and
            // back.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // lua_gettop gives the count of Lua arguments, checked before slots 1 and 2 are read.
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                // Besides a plain Lua number, a value that lua_isuint64 accepts also takes this
                // branch; lua_touint64 turns either into a ulong, so Append(s, 5) passes 5ul.
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) || LuaAPI.lua_isuint64(L, 2)))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    ulong _u64 = LuaAPI.lua_touint64(L, 2);
                    
                    UInt64Serializer.Append( _stream, _u64 );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<EncUInt64>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // EncUInt64 is filled through translator.Get with an out parameter rather than
                    // GetObject and a cast.
                    EncUInt64 _eu64;translator.Get(L, 2, out _eu64);
                    
                    UInt64Serializer.Append( _stream, _eu64 );
                    
                    
                    
                    return 0;
                }
                // List<ulong> is tested before List<EncUInt64>, so a value accepted as both goes
                // to the ulong-list overload.
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<System.Collections.Generic.List<ulong>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<ulong> _u64s = (System.Collections.Generic.List<ulong>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<ulong>));
                    
                    UInt64Serializer.Append( _stream, _u64s );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<System.Collections.Generic.List<EncUInt64>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<EncUInt64> _eu64s = (System.Collections.Generic.List<EncUInt64>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<EncUInt64>));
                    
                    UInt64Serializer.Append( _stream, _eu64s );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                // A C# exception from conversion or the serializer becomes a Lua error reading "c#
                // exception:" plus the exception's string form.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when no branch matched, e.g. Append(s) with one argument, or a second
            // argument of none of the four kinds.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt64Serializer.Append!");
        }
        
        /// <summary>
        /// Unlike Append, no argument count or type checks are made: slot 1 is taken as a ViOStream
        /// and slot 2 as a List&lt;ulong&gt;. Exceptions raised while converting or calling
        /// AppendList surface as Lua errors. Returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
            
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<ulong> _u64s = (System.Collections.Generic.List<ulong>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<ulong>));
                    
                    UInt64Serializer.AppendList( _stream, _u64s );
                    
                    
                    
                    return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A single argument accepted as ViIStream yields one result, the ulong pushed with
        /// lua_pushuint64. ViStringIStream is tried only when that check fails, and it yields the
        /// boolean result and then the ulong.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadUInt64_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    ulong _u64;
                    
                    UInt64Serializer.ReadUInt64( _stream, out _u64 );
                    LuaAPI.lua_pushuint64(L, _u64);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    ulong _u64;
                    
                        var gen_ret = UInt64Serializer.ReadUInt64( _stream, out _u64 );
                        // Boolean first, then the value, so Lua gets ok, value; the value is
                        // pushed whatever the boolean is.
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    LuaAPI.lua_pushuint64(L, _u64);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached for any argument count other than one, or an argument that is neither stream
            // type.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt64Serializer.ReadUInt64!");
        }
        
        /// <summary>
        /// Lua sees one Read name for the overloads with ulong, EncUInt64, List&lt;ulong&gt; and
        /// List&lt;EncUInt64&gt; out values. Branches are tested in order using only argument count
        /// and stream type, and the first that passes runs. A single ViIStream is read as a ulong
        /// and returned alone. An argument accepted only as ViStringIStream returns the boolean
        /// result followed by a ulong.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Read_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L); 
            try{
            
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    ulong _u64;
                    
                    UInt64Serializer.Read( _stream, out _u64 );
                    LuaAPI.lua_pushuint64(L, _u64);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncUInt64 _u64;
                    UInt64Serializer.Read( _stream, out _u64 );
                        translator.Push(L, _u64);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<ulong> _u64s;
                    UInt64Serializer.Read( _stream, out _u64s );
                        translator.Push(L, _u64s);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<EncUInt64> _u64s;
                    UInt64Serializer.Read( _stream, out _u64s );
                        translator.Push(L, _u64s);
                        
                    
                    
                    return 1;
                }
                // Reads a ulong from a ViStringIStream; the boolean is pushed first, so Lua
                // receives ok, value.
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    ulong _u64;
                    
                        var gen_ret = UInt64Serializer.Read( _stream, out _u64 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    LuaAPI.lua_pushuint64(L, _u64);
                        
                    
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncUInt64 _u64;
                    
                        var gen_ret = UInt64Serializer.Read( _stream, out _u64 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u64);
                        
                    
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<ulong> _u64s;
                    
                        var gen_ret = UInt64Serializer.Read( _stream, out _u64s );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u64s);
                        
                    
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<EncUInt64> _u64s;
                    
                        var gen_ret = UInt64Serializer.Read( _stream, out _u64s );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u64s);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when Read gets zero or several arguments, or one that is neither stream
            // type.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt64Serializer.Read!");
        }
        
        /// <summary>
        /// Same dispatch as ReadUInt64 with an EncUInt64 out value, pushed through the translator
        /// as a C# object; a ViStringIStream adds the boolean as the first of two results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadEncUInt64_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncUInt64 _eu64;
                    
                    UInt64Serializer.ReadEncUInt64( _stream, out _eu64 );
                        translator.Push(L, _eu64);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncUInt64 _eu64;
                    
                        var gen_ret = UInt64Serializer.ReadEncUInt64( _stream, out _eu64 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _eu64);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UInt64Serializer.ReadEncUInt64!");
        }
        
        /// <summary>
        /// Takes only the ViIStream form and checks nothing first: slot 1 is converted to
        /// ViIStream, the List&lt;ulong&gt; from the out parameter is pushed as the single result,
        /// and exceptions become Lua errors.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadListUInt64_xlua_st_(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
            
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<ulong> _u64s;
                    
                    UInt64Serializer.ReadListUInt64( _stream, out _u64s );
                        translator.Push(L, _u64s);
                        
                    
                    
                    return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Fills a List&lt;EncUInt64&gt; through the out parameter and pushes it with the
        /// translator. ViIStream is tried before ViStringIStream, and the ViStringIStream path
        /// returns the boolean result first.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadListEncUInt64_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<EncUInt64> _u64s;
                    
                    UInt64Serializer.ReadListEncUInt64( _stream, out _u64s );
                        translator.Push(L, _u64s);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<EncUInt64> _u64s;
                    
                        var gen_ret = UInt64Serializer.ReadListEncUInt64( _stream, out _u64s );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u64s);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UInt64Serializer.ReadListEncUInt64!");
        }
        
        /// <summary>
        /// The ViStringIStream counterpart of ReadListUInt64, also without argument checks: slot 1
        /// is converted to ViStringIStream, and Lua receives the boolean result and then the
        /// List&lt;ulong&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadListUint64_xlua_st_(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
            
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<ulong> _u64s;
                    
                        var gen_ret = UInt64Serializer.ReadListUint64( _stream, out _u64s );
                        // The boolean is pushed before the list, matching the return count of 2.
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u64s);
                        
                    
                    
                    return 2;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		
		
		
		
    }
}
