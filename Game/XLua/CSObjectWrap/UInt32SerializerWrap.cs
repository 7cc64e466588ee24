/*
 * Exposes the static methods of UInt32Serializer to Lua scripts through XLua. __Register installs
 * a class table holding seven callbacks plus the UnderlyingSystemType entry, with no instance
 * members and a constructor that only raises an error. Each callback finds the ObjectTranslator
 * bound to the calling Lua state and counts the Lua arguments. It then runs the first branch whose
 * count and type checks pass, converts the arguments, calls the matching serializer method and
 * pushes its results back. Append and AppendList hand a ViOStream and values to the serializer and
 * return nothing to Lua. The read functions return what the serializer puts in its out parameter,
 * preceded by its boolean result when the stream is a ViStringIStream. C# exceptions and unmatched
 * argument lists become Lua errors.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Carries no state: every member apart from the empty constructor is static, and all work
    /// happens on the Lua state passed to each callback.
    /// </summary>
    public class UInt32SerializerWrap
    {
		public UInt32SerializerWrap()
		{
		}
		
		/// <summary>
		/// Must run for a Lua state before scripts can call these functions. It looks up the
		/// translator for L and registers an empty object side (zero methods, getters and setters,
		/// and null handlers), so a UInt32Serializer instance seen by Lua exposes nothing. It then
		/// builds the class table. The class count of 8 equals the seven RegisterFunc calls plus
		/// the UnderlyingSystemType object registered below.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UInt32Serializer);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);			
			
			
            Utils.EndObjectRegister(type, L, translator, null, null, null, null,
                null);

            // __CreateInstance is passed as the class's constructor, so calling
            // UInt32Serializer(...) from Lua raises an error rather than building an object.
            Utils.BeginClassRegister(type, L, __CreateInstance, 8, 0, 0);
            // Each Lua name maps to one callback; where the serializer has several C# overloads,
            // as with Append and Read, the callback picks one at call time from the Lua arguments.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadUInt32", _m_ReadUInt32_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncUInt32", _m_ReadEncUInt32_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListUInt32", _m_ReadListUInt32_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncUInt32", _m_ReadListEncUInt32_xlua_st_);
			
			// Makes the C# Type object itself reachable from Lua as
			// UInt32Serializer.UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UInt32Serializer));
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		
		
		
		
		/// <summary>
		/// The attribute lets this static method be handed to native Lua code as a lua_CSFunction
		/// callback. Calling it always raises a Lua error, so no UInt32Serializer is created from
		/// Lua through this constructor.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "UInt32Serializer does not have a constructor!");
        }
        
		
		
		
        
        /// <summary>
        /// Serves Lua Append(stream, value) for four C# overloads. Exactly two arguments are
        /// required, and the first must be accepted as a ViOStream. The second is tested, in order,
        /// as a Lua number (converted to uint), an EncUInt32, a List&lt;uint&gt; and a
        /// List&lt;EncUInt32&gt;; the first test that passes decides the overload. For example,
        /// Append(s, 7) takes the number branch and passes 7u. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Append_xlua_st_(RealStatePtr L)
        {
            // The translator belongs to this Lua state and is what converts stack slots to C#
            // objects and back.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // lua_gettop gives the number of arguments Lua passed; each branch checks it before
            // reading slots 1 and 2.
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                // Only a value whose Lua type is number takes this branch; any other value falls
                // through to the later checks.
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    uint _u32 = LuaAPI.xlua_touint(L, 2);
                    
                    UInt32Serializer.Append( _stream, _u32 );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<EncUInt32>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // The EncUInt32 is filled through translator.Get with an out parameter,
                    // instead of GetObject and a cast as the other branches do.
                    EncUInt32 _eu32;translator.Get(L, 2, out _eu32);
                    
                    UInt32Serializer.Append( _stream, _eu32 );
                    
                    
                    
                    return 0;
                }
                // List branches come after the scalar ones, and List<uint> is tested before
                // List<EncUInt32>, so a value accepted as both goes to the uint-list overload.
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<System.Collections.Generic.List<uint>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<uint> _u32s = (System.Collections.Generic.List<uint>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<uint>));
                    
                    UInt32Serializer.Append( _stream, _u32s );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<System.Collections.Generic.List<EncUInt32>>(L, 2))
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<EncUInt32> _eu32s = (System.Collections.Generic.List<EncUInt32>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<EncUInt32>));
                    
                    UInt32Serializer.Append( _stream, _eu32s );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                // Any C# exception from conversion or from the serializer becomes a Lua error
                // whose text is "c# exception:" followed by the exception's string form, so the
                // Lua caller sees the failure.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached only when no branch matched, for example Append(s) with one argument, or a
            // second argument that is none of the four accepted kinds.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt32Serializer.Append!");
        }
        
        /// <summary>
        /// Unlike Append, this does no argument count or type checks: slot 1 is taken as a
        /// ViOStream and slot 2 as a List&lt;uint&gt;. Any exception raised while converting or
        /// calling AppendList is reported as a Lua error. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
            
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<uint> _u32s = (System.Collections.Generic.List<uint>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<uint>));
                    
                    UInt32Serializer.AppendList( _stream, _u32s );
                    
                    
                    
                    return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A single argument accepted as ViIStream gives one Lua result, the uint from the out
        /// parameter. ViStringIStream is tried only when that check fails, and that path gives two
        /// results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadUInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    uint _u32;
                    
                    UInt32Serializer.ReadUInt32( _stream, out _u32 );
                    // xlua_pushuint pushes the uint as the single Lua result, matching the return
                    // count of 1.
                    LuaAPI.xlua_pushuint(L, _u32);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    uint _u32;
                    
                        // The serializer's boolean is pushed before the value, so Lua receives ok,
                        // value in that order; the value is pushed whatever the boolean says.
                        var gen_ret = UInt32Serializer.ReadUInt32( _stream, out _u32 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    LuaAPI.xlua_pushuint(L, _u32);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached for any argument count other than one, or for a single argument that is
            // neither stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt32Serializer.ReadUInt32!");
        }
        
        /// <summary>
        /// Lua sees one Read name for the serializer's Read overloads with uint, EncUInt32,
        /// List&lt;uint&gt; and List&lt;EncUInt32&gt; out values. Branches are tested in order
        /// using only the argument count and stream type, and the first that passes runs. A single
        /// argument accepted as ViIStream is read as a uint and returned alone. One accepted only
        /// as ViStringIStream returns the boolean result followed by a uint.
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
                    uint _u32;
                    
                    UInt32Serializer.Read( _stream, out _u32 );
                    LuaAPI.xlua_pushuint(L, _u32);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncUInt32 _u32;
                    UInt32Serializer.Read( _stream, out _u32 );
                        translator.Push(L, _u32);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<uint> _u32s;
                    UInt32Serializer.Read( _stream, out _u32s );
                        translator.Push(L, _u32s);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<EncUInt32> _u32s;
                    UInt32Serializer.Read( _stream, out _u32s );
                        translator.Push(L, _u32s);
                        
                    
                    
                    return 1;
                }
                // Reads a uint from a ViStringIStream; the boolean is pushed first, so Lua
                // receives ok, value.
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    uint _u32;
                    
                        var gen_ret = UInt32Serializer.Read( _stream, out _u32 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    LuaAPI.xlua_pushuint(L, _u32);
                        
                    
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncUInt32 _u32;
                    
                        var gen_ret = UInt32Serializer.Read( _stream, out _u32 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u32);
                        
                    
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<uint> _u32s;
                    
                        var gen_ret = UInt32Serializer.Read( _stream, out _u32s );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u32s);
                        
                    
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<EncUInt32> _u32s;
                    
                        var gen_ret = UInt32Serializer.Read( _stream, out _u32s );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u32s);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when Read gets no arguments, more than one, or a value that is neither
            // stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt32Serializer.Read!");
        }
        
        /// <summary>
        /// Same dispatch as ReadUInt32, but the out value is an EncUInt32, which translator.Push
        /// hands to Lua as a C# object rather than a Lua number. A ViStringIStream again adds the
        /// boolean as the first of two results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadEncUInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncUInt32 _eu32;
                    
                    UInt32Serializer.ReadEncUInt32( _stream, out _eu32 );
                        translator.Push(L, _eu32);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncUInt32 _eu32;
                    
                        var gen_ret = UInt32Serializer.ReadEncUInt32( _stream, out _eu32 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _eu32);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UInt32Serializer.ReadEncUInt32!");
        }
        
        /// <summary>
        /// Fills a List&lt;uint&gt; through the serializer's out parameter and pushes it with the
        /// translator. ViIStream is checked before ViStringIStream, and the ViStringIStream branch
        /// returns the boolean result first.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadListUInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<uint> _u32s;
                    
                    UInt32Serializer.ReadListUInt32( _stream, out _u32s );
                        translator.Push(L, _u32s);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<uint> _u32s;
                    
                        var gen_ret = UInt32Serializer.ReadListUInt32( _stream, out _u32s );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u32s);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UInt32Serializer.ReadListUInt32!");
        }
        
        /// <summary>
        /// Same as ReadListUInt32 with List&lt;EncUInt32&gt; elements; the list is pushed with the
        /// translator and, for a ViStringIStream, follows the boolean result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadListEncUInt32_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try
            {
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    System.Collections.Generic.List<EncUInt32> _u32s;
                    
                    UInt32Serializer.ReadListEncUInt32( _stream, out _u32s );
                        translator.Push(L, _u32s);
                        
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    System.Collections.Generic.List<EncUInt32> _u32s;
                    
                        var gen_ret = UInt32Serializer.ReadListEncUInt32( _stream, out _u32s );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    translator.Push(L, _u32s);
                        
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UInt32Serializer.ReadListEncUInt32!");
        }
        
		
		
		
		
    }
}
