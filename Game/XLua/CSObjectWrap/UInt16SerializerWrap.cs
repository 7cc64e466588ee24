/*
 * Exposes the static UInt16Serializer to Lua as class-level functions. These write 16-bit values,
 * EncUInt16 values and lists of either to a ViOStream, and read them back from a ViIStream or
 * ViStringIStream. There is no instance side: the object table is registered empty and the
 * constructor entry raises an error. Overloads are resolved by argument count and by testing each
 * slot's type in a fixed order, and the first matching branch wins. A call that matches no branch
 * ends in an invalid-arguments error, and any C# exception becomes a Lua error carrying its text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class UInt16SerializerWrap
    {
		public UInt16SerializerWrap()
		{
		}

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All counts are zero because every member is static and registered on the class table
			// instead.
			Utils.BeginObjectRegister(typeof(UInt16Serializer), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			Utils.EndObjectRegister(typeof(UInt16Serializer), L, translator, null, null, null, null, null);

            // The 8 class fields are the seven functions registered below plus
            // UnderlyingSystemType; adding or removing a function means changing this count.
            Utils.BeginClassRegister(typeof(UInt16Serializer), L, __CreateInstance, 8, 0, 0);
            
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadUInt16", _m_ReadUInt16_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncUInt16", _m_ReadEncUInt16_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListUInt16", _m_ReadListUInt16_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncUInt16", _m_ReadListEncUInt16_xlua_st_);
            
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UInt16Serializer));
			
			Utils.EndClassRegister(typeof(UInt16Serializer), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			// Calling UInt16Serializer() from Lua always raises this error, so Lua uses only the
			// static functions.
			return LuaAPI.luaL_error(L, "UInt16Serializer does not have a constructor!");
        }
		
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Append_xlua_st_(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                // Every Append overload takes exactly two arguments, the stream in slot 1 and the
                // data in slot 2.
                int gen_param_count = LuaAPI.lua_gettop(L);
                
			    // A plain Lua number is tested first, so Append(os, 42) writes a ushort. The cast
			    // is unchecked in C#'s default context, so 70000 would be written as 70000 - 65536
			    // = 4464, and -1 as 65535.
			    if (gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
			    {
			        ViOStream _os = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    ushort _data = (ushort)LuaAPI.xlua_tointeger(L, 2);
				    UInt16Serializer.Append( _os, _data );
				    return 0;
                }
                // Reached only when slot 2 is not a number, for an EncUInt16 value that came from
                // C#.
                if (gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && translator.Assignable<EncUInt16>(L, 2))
			    {
			        ViOStream _os = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    EncUInt16 _data;translator.Get(L, 2, out _data);
				    UInt16Serializer.Append( _os, _data );
				    return 0;
                }
                // List arguments are tested after the scalar forms, with the plain ushort list
                // before the EncUInt16 list.
                if (gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && translator.Assignable<System.Collections.Generic.List<ushort>>(L, 2))
			    {
			        ViOStream _os = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<ushort> _data = (System.Collections.Generic.List<ushort>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<ushort>));
				    UInt16Serializer.Append( _os, _data );
				    return 0;
                }
                if (gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && translator.Assignable<System.Collections.Generic.List<EncUInt16>>(L, 2))
			    {
			        ViOStream _os = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<EncUInt16> _data = (System.Collections.Generic.List<EncUInt16>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<EncUInt16>));
				    UInt16Serializer.Append( _os, _data );
				    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not two or no branch matched the slot types, for example a
            // call that passes only the stream.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt16Serializer.Append!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AppendList_xlua_st_(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                {
                    // AppendList does no count or type check before converting; both arguments are
                    // taken straight from slots 1 and 2, and any exception is reported through the
                    // catch below.
                    ViOStream _os = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    System.Collections.Generic.List<ushort> _data = (System.Collections.Generic.List<ushort>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<ushort>));
                    
                    UInt16Serializer.AppendList( _os, _data );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReadUInt16_xlua_st_(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                int gen_param_count = LuaAPI.lua_gettop(L);
                
			    // ViIStream is tested before ViStringIStream, so an object assignable to both
			    // takes this single-result branch.
			    if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    ushort _data;
				    UInt16Serializer.ReadUInt16( _is, out _data );
				    // The ushort is pushed as a Lua integer in the range 0 to 65535.
				    LuaAPI.xlua_pushinteger(L, _data);
				    return 1;
                }
                // The string-stream overload also returns a success flag, so Lua receives two
                // results, as in local ok, v = UInt16Serializer.ReadUInt16(s).
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
				    ushort _data;
				    bool gen_ret = UInt16Serializer.ReadUInt16( _is, out _data );
				    LuaAPI.lua_pushboolean(L, gen_ret);
				    // The value is pushed even when the flag is false, so Lua has to check ok
				    // before relying on v.
				    LuaAPI.xlua_pushinteger(L, _data);
				    return 2;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A call with any other argument count, or whose slot 1 is neither stream type, ends
            // here.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt16Serializer.ReadUInt16!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Read_xlua_st_(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                // Read takes only the stream from Lua; the branch is chosen by which stream type
                // slot 1 holds.
                int gen_param_count = LuaAPI.lua_gettop(L);
                
			    // A ViIStream yields one result: the ushort as a Lua integer.
			    if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    ushort _data;
				    UInt16Serializer.Read( _is, out _data );
				    LuaAPI.xlua_pushinteger(L, _data);
				    return 1;
                }
                if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    EncUInt16 _data = default(EncUInt16);
				    UInt16Serializer.Read( _is, out _data );
				    translator.Push(L, _data);
				    return 1;
                }
                if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    System.Collections.Generic.List<ushort> _data;
				    UInt16Serializer.Read( _is, out _data );
				    translator.Push(L, _data);
				    return 1;
                }
                if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    System.Collections.Generic.List<EncUInt16> _data;
				    UInt16Serializer.Read( _is, out _data );
				    translator.Push(L, _data);
				    return 1;
                }
                // A ViStringIStream yields two results: the success flag, then the ushort.
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
				    ushort _data;
				    bool gen_ret = UInt16Serializer.Read( _is, out _data );
				    LuaAPI.lua_pushboolean(L, gen_ret);
				    LuaAPI.xlua_pushinteger(L, _data);
				    return 2;
                }
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
				    EncUInt16 _data = default(EncUInt16);
				    bool gen_ret = UInt16Serializer.Read( _is, out _data );
				    LuaAPI.lua_pushboolean(L, gen_ret);
				    translator.Push(L, _data);
				    return 2;
                }
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
				    System.Collections.Generic.List<ushort> _data;
				    bool gen_ret = UInt16Serializer.Read( _is, out _data );
				    LuaAPI.lua_pushboolean(L, gen_ret);
				    translator.Push(L, _data);
				    return 2;
                }
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
				    System.Collections.Generic.List<EncUInt16> _data;
				    bool gen_ret = UInt16Serializer.Read( _is, out _data );
				    LuaAPI.lua_pushboolean(L, gen_ret);
				    translator.Push(L, _data);
				    return 2;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt16Serializer.Read!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReadEncUInt16_xlua_st_(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                int gen_param_count = LuaAPI.lua_gettop(L);
                
			    // The EncUInt16 goes back through translator.Push rather than as a Lua number, so
			    // Lua receives the C# value.
			    if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    EncUInt16 _data = default(EncUInt16);
				    UInt16Serializer.ReadEncUInt16( _is, out _data );
				    translator.Push(L, _data);
				    return 1;
                }
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
				    EncUInt16 _data = default(EncUInt16);
				    // As with ReadUInt16, the string stream adds a leading boolean, and the value
				    // is pushed whether or not that boolean is true.
				    bool gen_ret = UInt16Serializer.ReadEncUInt16( _is, out _data );
				    LuaAPI.lua_pushboolean(L, gen_ret);
				    translator.Push(L, _data);
				    return 2;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt16Serializer.ReadEncUInt16!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReadListUInt16_xlua_st_(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                int gen_param_count = LuaAPI.lua_gettop(L);
                
			    // The list filled by ReadListUInt16 is pushed through the translator as a C#
			    // object, not as integers.
			    if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    System.Collections.Generic.List<ushort> _data;
				    UInt16Serializer.ReadListUInt16( _is, out _data );
				    translator.Push(L, _data);
				    return 1;
                }
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
				    System.Collections.Generic.List<ushort> _data;
				    // Two results come back to Lua: the success flag, then the list, which is
				    // pushed even when the flag is false.
				    bool gen_ret = UInt16Serializer.ReadListUInt16( _is, out _data );
				    LuaAPI.lua_pushboolean(L, gen_ret);
				    translator.Push(L, _data);
				    return 2;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UInt16Serializer.ReadListUInt16!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReadListEncUInt16_xlua_st_(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
            
                int gen_param_count = LuaAPI.lua_gettop(L);
                
			    // This follows the ReadListUInt16 pattern with an EncUInt16 list: one result for a
			    // ViIStream, two for a ViStringIStream.
			    if (gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1))
			    {
			        ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
				    System.Collections.Generic.List<EncUInt16> _data;
				    UInt16Serializer.ReadListEncUInt16( _is, out _data );
				    translator.Push(L, _data);
				    return 1;
                }
                if (gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1))
			    {
			        ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
					System.Collections.Generic.List<EncUInt16> _data;
					bool gen_ret = UInt16Serializer.ReadListEncUInt16( _is, out _data );
					LuaAPI.lua_pushboolean(L, gen_ret);
					translator.Push(L, _data);
					return 2;
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the call does not pass exactly one argument, or slot 1 holds neither
            // stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to UInt16Serializer.ReadListEncUInt16!");
        }
    }
}
