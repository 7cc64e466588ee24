/*
 * Exposes the static read and write helpers of FloatSerializer to Lua scripts through xLua.
 * __Register fills the class table with seven static functions plus UnderlyingSystemType and
 * registers no instance members. __CreateInstance raises an error, so Lua cannot construct the
 * type. Each callback finds the ObjectTranslator for the calling Lua state, counts the arguments
 * on the stack, and tests overloads in order, running the first whose argument types match.
 * Results are pushed onto the Lua stack and their count is returned, while C# exceptions and
 * unmatched arguments both end as Lua errors.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
	using System.Collections.Generic;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;

    /// <summary>
    /// Holds only static callbacks; each takes the raw Lua state pointer and returns how many
    /// values it left on the Lua stack as results.
    /// </summary>
    public class FloatSerializerWrap
    {
        
        /// <summary>
        /// Object registration and class registration each run as a Begin/End pair, and each pair
        /// is closed before the next one opens; keep that order when adding entries.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All four counts are zero, so no metamethods, methods, getters or setters are
			// registered for instances, matching the empty section before EndObjectRegister.
			Utils.BeginObjectRegister(typeof(FloatSerializer), L, translator, 0, 0, 0, 0);
			
			
			
			
			Utils.EndObjectRegister(typeof(FloatSerializer), L, translator, null, null,
			    null, null, null);

		    // The 8 is the class-field count: the seven RegisterFunc calls below plus
		    // UnderlyingSystemType; change it together with them when adding or removing a
		    // function.
		    Utils.BeginClassRegister(typeof(FloatSerializer), L, __CreateInstance, 8, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Readfloat", _m_Readfloat_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncFloat", _m_ReadEncFloat_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListfloat", _m_ReadListfloat_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncFloat", _m_ReadListEncFloat_xlua_st_);
			
			
			// Gives Lua the System.Type of FloatSerializer under this name in the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(FloatSerializer));
			
			
			Utils.EndClassRegister(typeof(FloatSerializer), L, translator);
        }

		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            // luaL_error raises a Lua error, so calling FloatSerializer(...) from Lua always
            // fails; the returned int only satisfies the callback signature.
            return LuaAPI.luaL_error(L, "FloatSerializer does not have a constructor!");
        }
		
		
		
        
		
        
		
        
		
		
        
        
        /// <summary>
        /// Append has four overloads; the branches below test them top to bottom, the first whose
        /// argument types match is called, and nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Append_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Counts every value on the stack; for a static call these are exactly the Lua
				// arguments, so 2 means a stream and a value.
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // A Lua number matches here first and is written as a plain float, so a number
                // never reaches the EncFloat branch below.
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // The Lua number is a double and narrows to float, so 16777217 from Lua is
                    // written as 16777216.
                    float _value = (float)LuaAPI.lua_tonumber(L, 2);
                    
					FloatSerializer.Append( _stream, _value );
					
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && translator.Assignable<EncFloat>(L, 2)) 
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // EncFloat is fetched with translator.Get into an out variable instead of a
                    // cast of GetObject.
                    EncFloat _value;translator.Get(L, 2, out _value);
                    
					FloatSerializer.Append( _stream, _value );
					
                    return 0;
                }
                // The list branches match only when Assignable accepts the second argument as that
                // exact list type.
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && translator.Assignable<List<float>>(L, 2)) 
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<float> _list = (List<float>)translator.GetObject(L, 2, typeof(List<float>));
                    
					FloatSerializer.Append( _stream, _list );
					
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1) && translator.Assignable<List<EncFloat>>(L, 2)) 
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<EncFloat> _list = (List<EncFloat>)translator.GetObject(L, 2, typeof(List<EncFloat>));
                    
					FloatSerializer.Append( _stream, _list );
					
                    return 0;
                }
            } catch(System.Exception gen_e) {
                // Any C# exception thrown during conversion or serialization becomes a Lua error
                // carrying the exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example a count other than 2 or a first argument
            // that is not a ViIStream.
            return LuaAPI.luaL_error(L, "invalid arguments to FloatSerializer.Append!");
            
        }
        
        /// <summary>
        /// AppendList has a single overload, so no count or type test is made: slots 1 and 2 are
        /// converted as given, further arguments are ignored, and a conversion that throws ends as
        /// a Lua error through the catch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                {
                    ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<float> _list = (List<float>)translator.GetObject(L, 2, typeof(List<float>));
                    
					FloatSerializer.AppendList( _stream, _list );
					
                    
                    
                    return 0;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Readfloat returns different shapes by stream type: a single number from a ViIStream, or
        /// a success flag followed by the number from a ViStringIStream.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Readfloat_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The ViIStream test comes first, so an argument that passes both Assignable
                // checks takes this branch.
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    float _value;
                    
					FloatSerializer.Readfloat( _stream, out _value );
					LuaAPI.lua_pushnumber(L, _value);
            
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    float _value;
                    
									// The flag is pushed before the value, so Lua receives ok,
									// value in that order.
									bool __gen_ret = FloatSerializer.Readfloat( _stream, out _value );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        // The number is pushed even when the flag is false, because the out parameter is always
        // assigned; Lua must check the flag to know whether the number is meaningful.
        LuaAPI.lua_pushnumber(L, _value);
            
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Raised when the count is not 1 or the argument is neither stream type.
            return LuaAPI.luaL_error(L, "invalid arguments to FloatSerializer.Readfloat!");
            
        }
        
        /// <summary>
        /// Read dispatches on the stream type like Readfloat: a ViIStream yields one result, and a
        /// ViStringIStream yields a success flag followed by a result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Read_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // With a ViIStream the first matching branch reads one float and returns it as a
                // single Lua number.
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    float _value;
                    
					FloatSerializer.Read( _stream, out _value );
					LuaAPI.lua_pushnumber(L, _value);
            
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncFloat _value = new EncFloat();
                    
					FloatSerializer.Read( _stream, out _value );
					translator.Push(L, _value);
            
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<float> _list;
                    
					FloatSerializer.Read( _stream, out _list );
					translator.Push(L, _list);
            
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncFloat> _list;
                    
					FloatSerializer.Read( _stream, out _list );
					translator.Push(L, _list);
            
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    // For a ViStringIStream the first matching branch reads a float and returns
                    // the flag and then the number.
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    float _value;
                    
									bool __gen_ret = FloatSerializer.Read( _stream, out _value );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        LuaAPI.lua_pushnumber(L, _value);
            
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncFloat _value = new EncFloat();
                    
									bool __gen_ret = FloatSerializer.Read( _stream, out _value );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        translator.Push(L, _value);
            
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<float> _list;
                    
									bool __gen_ret = FloatSerializer.Read( _stream, out _list );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        translator.Push(L, _list);
            
                    
                    return 2;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncFloat> _list;
                    
									bool __gen_ret = FloatSerializer.Read( _stream, out _list );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        translator.Push(L, _list);
            
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Raised when the single argument is neither stream type or more or fewer than one
            // argument is given.
            return LuaAPI.luaL_error(L, "invalid arguments to FloatSerializer.Read!");
            
        }
        
        /// <summary>
        /// ReadEncFloat hands the EncFloat back through translator.Push rather than as a Lua
        /// number; with a ViStringIStream the success flag is pushed before it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadEncFloat_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    EncFloat _value = new EncFloat();
                    
					FloatSerializer.ReadEncFloat( _stream, out _value );
					translator.Push(L, _value);
            
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    EncFloat _value = new EncFloat();
                    
									bool __gen_ret = FloatSerializer.ReadEncFloat( _stream, out _value );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        // Two results reach Lua: the boolean from ReadEncFloat, then the EncFloat value.
        translator.Push(L, _value);
            
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to FloatSerializer.ReadEncFloat!");
            
        }
        
        /// <summary>
        /// ReadListfloat pushes the resulting List&lt;float&gt; through the translator, giving one
        /// result for a ViIStream.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadListfloat_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<float> _list;
                    
					FloatSerializer.ReadListfloat( _stream, out _list );
					translator.Push(L, _list);
            
                    
                    return 1;
                }
                // For a ViStringIStream the flag comes first and the list second, matching the
                // other ViStringIStream branches in this class.
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<float> _list;
                    
									bool __gen_ret = FloatSerializer.ReadListfloat( _stream, out _list );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        translator.Push(L, _list);
            
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to FloatSerializer.ReadListfloat!");
            
        }
        
        /// <summary>
        /// ReadListEncFloat follows ReadListfloat with EncFloat elements: one list from a
        /// ViIStream, or a flag then a list from a ViStringIStream.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadListEncFloat_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    List<EncFloat> _list;
                    
					FloatSerializer.ReadListEncFloat( _stream, out _list );
					translator.Push(L, _list);
            
                    
                    return 1;
                }
                if(__gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    List<EncFloat> _list;
                    
									bool __gen_ret = FloatSerializer.ReadListEncFloat( _stream, out _list );
					LuaAPI.lua_pushboolean(L, __gen_ret);
        translator.Push(L, _list);
            
                    
                    return 2;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Raised for any count other than 1 or an argument of another type.
            return LuaAPI.luaL_error(L, "invalid arguments to FloatSerializer.ReadListEncFloat!");
            
        }
		
		
		
		
		
    }
}
