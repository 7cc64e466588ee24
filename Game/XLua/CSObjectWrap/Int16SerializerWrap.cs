/*
 * Exposes the static Int16Serializer methods to Lua through xLua. Lua never holds an
 * Int16Serializer object, so the instance registration is empty and the seven functions plus
 * UnderlyingSystemType go into the class table. Each callback counts and inspects its Lua
 * arguments, picks the first matching branch in source order, converts the arguments, calls
 * Int16Serializer and pushes results. Writers take a ViOStream and push nothing. Readers take one
 * stream and push the value read, with a leading boolean when the stream is a ViStringIStream.
 * Unmatched arguments end in an "invalid arguments" Lua error, and C# exceptions end in one
 * prefixed with "c# exception:".
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Static callbacks only and no fields, so nothing is kept here between calls.
    /// </summary>
    public class Int16SerializerWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Int16Serializer);
			// Zero metamethods, methods, getters and setters, because only the class table is used
			// from Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

            // The count of 8 class fields is the seven functions registered next plus
            // UnderlyingSystemType.
            Utils.BeginClassRegister(type, L, __CreateInstance, 8, 0, 0);
            // CLS_IDX entries are called with dot syntax such as Int16Serializer.Append(stm, v),
            // so there is no self slot and the stream is at slot 1.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadInt16", _m_ReadInt16_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncInt16", _m_ReadEncInt16_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListInt16", _m_ReadListInt16_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncInt16", _m_ReadListEncInt16_xlua_st_);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(Int16Serializer));
			
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // Any attempt to construct from Lua raises this error, leaving the class table as a
            // holder for the static functions.
            return LuaAPI.luaL_error(L, "Int16Serializer does not have a constructor!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Append_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                    // The number of values Lua passed. Every Append overload below takes exactly
                    // two.
                    int gen_param_count = LuaAPI.lua_gettop(L);
                
                    // Four overloads share this name and are tried in order, with the first match
                    // used. A Lua number in slot 2 always takes this first branch, so the EncInt16
                    // branch only sees non-number values.
                    if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                    {
                        ViOStream _stm = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                        // The integer from slot 2 is cast to short, which in the default unchecked
                        // context keeps only the low 16 bits: 40000 becomes 40000 - 65536 =
                        // -25536, and 70000 becomes 4464.
                        short _v = (short)LuaAPI.xlua_tointeger(L, 2);
                        
                        Int16Serializer.Append( _stm, _v );
                        
                        // Writers push nothing back, so the Lua call returns no values.
                        return 0;
                    }
                    if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<EncInt16>(L, 2))
                    {
                        ViOStream _stm = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                        // translator.Get fills the EncInt16 through an out parameter, instead of
                        // GetObject plus a cast.
                        EncInt16 _v;translator.Get(L, 2, out _v);
                        
                        Int16Serializer.Append( _stm, _v );
                        
                        return 0;
                    }
                    // The list branches come after the single-value branches, and List<short> is
                    // tested before List<EncInt16>, so a value passing both checks goes to the
                    // short-list overload.
                    if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<System.Collections.Generic.List<short>>(L, 2))
                    {
                        ViOStream _stm = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                        System.Collections.Generic.List<short> _list = (System.Collections.Generic.List<short>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<short>));
                        
                        Int16Serializer.Append( _stm, _list );
                        
                        return 0;
                    }
                    if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<System.Collections.Generic.List<EncInt16>>(L, 2))
                    {
                        ViOStream _stm = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                        System.Collections.Generic.List<EncInt16> _list = (System.Collections.Generic.List<EncInt16>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<EncInt16>));
                        
                        Int16Serializer.Append( _stm, _list );
                        
                        return 0;
                    }
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 2 or no branch accepted slot 2, for example
            // Append(stm) alone or Append(stm, v, extra).
            return LuaAPI.luaL_error(L, "invalid arguments to Int16Serializer.Append!");
        }
        
        /// <summary>
        /// AppendList has one overload, so the wrapper checks neither the argument count nor the
        /// types and converts slots 1 and 2 directly. Any exception from that conversion or from
        /// the call is reported through the catch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                    {
                        ViOStream _stm = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                        System.Collections.Generic.List<short> _list = (System.Collections.Generic.List<short>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<short>));
                        
                        Int16Serializer.AppendList( _stm, _list );
                        
                        // This block always returns or throws, so no invalid-arguments fallback
                        // follows it.
                        return 0;
                    }
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ReadInt16_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                    int gen_param_count = LuaAPI.lua_gettop(L);
                
                    // ReadInt16 hands the value back as Lua results instead of an out parameter.
                    // ViIStream is tested first, so an argument that fits both stream types is
                    // read through this branch and yields one result.
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        short _out;
                        
                        Int16Serializer.ReadInt16( _stm, out _out );
                        LuaAPI.xlua_pushinteger(L, _out);
                        
                        // Only the out value is pushed, and nothing else from the ViIStream
                        // overload reaches Lua.
                        return 1;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        short _out;
                        
                        // gen_ret is the overload's boolean result and is pushed before the value,
                        // so Lua receives two results in the form ok, v =
                        // Int16Serializer.ReadInt16(s).
                        var gen_ret = Int16Serializer.ReadInt16( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        LuaAPI.xlua_pushinteger(L, _out);
                        
                        return 2;
                    }
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int16Serializer.ReadInt16!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Read_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                    int gen_param_count = LuaAPI.lua_gettop(L);
                
                    // A ViIStream argument is read here as a short and pushed as a Lua integer,
                    // giving one result.
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        short _out;
                        
                        Int16Serializer.Read( _stm, out _out );
                        LuaAPI.xlua_pushinteger(L, _out);
                        
                        return 1;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        EncInt16 _out = default(EncInt16);
                        
                        Int16Serializer.Read( _stm, out _out );
                        translator.Push(L, _out);
                        
                        return 1;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        System.Collections.Generic.List<short> _out;
                        
                        Int16Serializer.Read( _stm, out _out );
                        translator.Push(L, _out);
                        
                        return 1;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        System.Collections.Generic.List<EncInt16> _out;
                        
                        Int16Serializer.Read( _stm, out _out );
                        translator.Push(L, _out);
                        
                        return 1;
                    }
                    // A ViStringIStream argument here yields the boolean result followed by the
                    // short, matching ReadInt16.
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        short _out;
                        
                        var gen_ret = Int16Serializer.Read( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        LuaAPI.xlua_pushinteger(L, _out);
                        
                        return 2;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        EncInt16 _out = default(EncInt16);
                        
                        var gen_ret = Int16Serializer.Read( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _out);
                        
                        return 2;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        System.Collections.Generic.List<short> _out;
                        
                        var gen_ret = Int16Serializer.Read( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _out);
                        
                        return 2;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        System.Collections.Generic.List<EncInt16> _out;
                        
                        var gen_ret = Int16Serializer.Read( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _out);
                        
                        return 2;
                    }
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 1 or slot 1 fits neither stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to Int16Serializer.Read!");
        }
        
        /// <summary>
        /// ReadEncInt16 has the same two-branch shape as ReadInt16, but the EncInt16 result goes
        /// through translator.Push because it is a C# value rather than a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ReadEncInt16_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                    int gen_param_count = LuaAPI.lua_gettop(L);
                
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        EncInt16 _out = default(EncInt16);
                        
                        Int16Serializer.ReadEncInt16( _stm, out _out );
                        translator.Push(L, _out);
                        
                        return 1;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        EncInt16 _out = default(EncInt16);
                        
                        var gen_ret = Int16Serializer.ReadEncInt16( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _out);
                        
                        // Two results, the boolean first and the EncInt16 second.
                        return 2;
                    }
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int16Serializer.ReadEncInt16!");
        }
        
        /// <summary>
        /// ReadListInt16 produces a List&lt;short&gt; that the translator pushes as a C# object
        /// rather than a Lua table. With a ViStringIStream, the boolean comes first, so Lua
        /// receives ok, list.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ReadListInt16_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                    int gen_param_count = LuaAPI.lua_gettop(L);
                
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        System.Collections.Generic.List<short> _out ;
                        
                        Int16Serializer.ReadListInt16( _stm, out _out );
                        translator.Push(L, _out);
                        
                        return 1;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        System.Collections.Generic.List<short> _out ;
                        
                        var gen_ret = Int16Serializer.ReadListInt16( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _out);
                        
                        return 2;
                    }
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Int16Serializer.ReadListInt16!");
        }
        
        /// <summary>
        /// Same two-branch shape as ReadListInt16, differing only in the element type of the
        /// returned list.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ReadListEncInt16_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                    int gen_param_count = LuaAPI.lua_gettop(L);
                
                    if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
                    {
                        ViIStream _stm = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                        System.Collections.Generic.List<EncInt16> _out ;
                        
                        Int16Serializer.ReadListEncInt16( _stm, out _out );
                        translator.Push(L, _out);
                        
                        return 1;
                    }
                    if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
                    {
                        ViStringIStream _stm = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                        System.Collections.Generic.List<EncInt16> _out ;
                        
                        var gen_ret = Int16Serializer.ReadListEncInt16( _stm, out _out );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _out);
                        
                        return 2;
                    }
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any count other than 1, such as ReadListEncInt16() or
            // ReadListEncInt16(s, extra), or when slot 1 fits neither stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to Int16Serializer.ReadListEncInt16!");
        }
        
    }
}
