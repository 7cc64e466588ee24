/*
 * Exposes the static DoubleSerializer methods to Lua through xLua: __Register builds an empty
 * instance table and a class table holding seven static functions plus UnderlyingSystemType, and
 * it rejects construction. Each registered callback finds the ObjectTranslator for the Lua state,
 * reads its arguments from the Lua stack, and picks an overload by argument count and type. It
 * then calls DoubleSerializer, pushes any results back and returns how many it pushed. Reads from
 * a ViStringIStream give Lua a success flag followed by the value, while reads from a ViIStream
 * give only the value. A C# exception thrown inside a callback is turned into a Lua error that
 * carries its text.
 */
using System;
using System.Collections.Generic;
using XLua;
using System.Collections.Generic;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds only static callbacks plus the registration entry point; every callback finds what it
    /// needs through the Lua state pointer L that it is given.
    /// </summary>
    public class DoubleSerializerWrap 
    {
		public DoubleSerializerWrap()
		{
		}
		
		/// <summary>
		/// Must be given the same Lua state that will later call these functions, because each
		/// callback looks up its translator from that L; object registration is begun and ended
		/// before class registration starts.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All four counts (methods, getters, setters, metamethods) are zero, so
			// DoubleSerializer instances get no members in Lua, and the End call accordingly
			// passes null for every table.
			Utils.BeginObjectRegister(typeof(DoubleSerializer), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(DoubleSerializer), L, translator, null, null, null, null, null);

			// The size hint 8 covers the seven functions registered below plus
			// UnderlyingSystemType; __CreateInstance is the handler that runs when Lua calls the
			// class as a constructor.
			Utils.BeginClassRegister(typeof(DoubleSerializer), L, __CreateInstance, 8, 0, 0);
			// These names are what Lua scripts call, e.g. DoubleSerializer.Append(stream, 1.5);
			// the overloads behind one name are resolved inside each callback, not here.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Readdouble", _m_Readdouble_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadEncDouble", _m_ReadEncDouble_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListdouble", _m_ReadListdouble_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListEncDouble", _m_ReadListEncDouble_xlua_st_);
			// Lets Lua code get the System.Type of DoubleSerializer from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(DoubleSerializer));
			
			
			Utils.EndClassRegister(typeof(DoubleSerializer), L, translator);
        }

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			
                // luaL_error raises a Lua error and does not return normally, so any attempt from
                // Lua to construct DoubleSerializer fails with this message.
                return LuaAPI.luaL_error(L, "DoubleSerializer does not have a constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Append_xlua_st_(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // lua_gettop gives the number of arguments Lua passed; every Append overload below
            // requires exactly two.
            int gen_param_count = LuaAPI.lua_gettop(L);
        
        	try {
        		
            
            // Branch order acts as overload resolution: a plain Lua number is taken as double
            // before the EncDouble, List<double> and List<EncDouble> tests, and the first branch
            // that matches wins. For example, Append(stream, 2.5) takes this branch.
            if(gen_param_count == 2 && translator.Assignable<ViOStream>(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
            {
                ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                double _val = LuaAPI.lua_tonumber(L, 2);
                
                    DoubleSerializer.Append( _stream, _val );
                    // Returns 0 because Append pushes nothing, so the Lua call yields no results.
                    return 0;
            }
            if(gen_param_count == 2 && translator.Assignable<ViOStream>(L, 1) && translator.Assignable<EncDouble>(L, 2))
            {
                ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                // EncDouble is filled through translator.Get with an out variable instead of
                // GetObject plus a cast.
                EncDouble _val;translator.Get(L, 2, out _val);
                
                    DoubleSerializer.Append( _stream, _val );
                    return 0;
            }
            // Because this test comes before the List<EncDouble> one, any argument the translator
            // accepts as both list types is written through the List<double> overload.
            if(gen_param_count == 2 && translator.Assignable<ViOStream>(L, 1) && translator.Assignable<List<double>>(L, 2))
            {
                ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                List<double> _vals = (List<double>)translator.GetObject(L, 2, typeof(List<double>));
                
                    DoubleSerializer.Append( _stream, _vals );
                    return 0;
            }
            if(gen_param_count == 2 && translator.Assignable<ViOStream>(L, 1) && translator.Assignable<List<EncDouble>>(L, 2))
            {
                ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                List<EncDouble> _vals = (List<EncDouble>)translator.GetObject(L, 2, typeof(List<EncDouble>));
                
                    DoubleSerializer.Append( _stream, _vals );
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            // Exceptions from argument conversion or from DoubleSerializer become a Lua error
            // whose text appends the exception's ToString output.
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        // Reached only when no branch matched, for instance with one or three arguments, or a
        // string where a number or list was expected.
        return LuaAPI.luaL_error(L, "invalid arguments to DoubleSerializer.Append!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
        	// Unlike Append, AppendList makes no count or type test before converting its
        	// arguments.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
        	try {
        		    		
        		        
            {
                // Slots 1 and 2 are converted directly, so any extra arguments are never read, and
                // an exception thrown by a conversion or by the call is reported by the catch
                // below.
                ViOStream _stream = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                List<double> _vals = (List<double>)translator.GetObject(L, 2, typeof(List<double>));
                
                    DoubleSerializer.AppendList( _stream, _vals );
                    
                    // Nothing is pushed, so Lua receives no results.
                    return 0;
            }
            
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Readdouble_xlua_st_(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
        
        	try {
        		
            
            // A ViIStream is tested first, and a match returns just the double that was read, as
            // one Lua result.
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                double _val;
                
                    DoubleSerializer.Readdouble( _stream, out _val );
                    LuaAPI.lua_pushnumber(L, _val);
                        
                    
                    return 1;
            }
            // A ViStringIStream gives two Lua results, the bool from Readdouble and then the
            // number, e.g. ok, v = DoubleSerializer.Readdouble(s).
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _val = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                double _output;
                
                    bool gen_ret = DoubleSerializer.Readdouble( _val, out _output );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        // _output is pushed whatever gen_ret is; when the read fails, its value is
                        // whatever Readdouble left in the out parameter.
                        LuaAPI.lua_pushnumber(L, _output);
                        
                    
                    
                    return 2;
            }
            
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        // No branch matched: the argument count was not one, or the argument is neither stream
        // type.
        return LuaAPI.luaL_error(L, "invalid arguments to DoubleSerializer.Readdouble!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Read_xlua_st_(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
        
        	try {
        		
            
            // A ViIStream argument yields one Lua number, read through the double overload of
            // Read.
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                double _val;
                
                    DoubleSerializer.Read( _stream, out _val );
                    LuaAPI.lua_pushnumber(L, _val);
                        
                    
                    // One result: the number just pushed.
                    return 1;
            }
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                EncDouble _val = new EncDouble();
                
                    DoubleSerializer.Read( _stream, out _val );
                    translator.Push(L, _val);
                        
                    
                    return 1;
            }
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                List<double> _val;
                
                    DoubleSerializer.Read( _stream, out _val );
                    translator.Push(L, _val);
                        
                    
                    return 1;
            }
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                List<EncDouble> _vals;
                
                    DoubleSerializer.Read( _stream, out _vals );
                    translator.Push(L, _vals);
                        
                    
                    return 1;
            }
            // A ViStringIStream argument yields two results, the success bool and then the number,
            // in that order on the stack.
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _val = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                double _output;
                
                    bool gen_ret = DoubleSerializer.Read( _val, out _output );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        LuaAPI.lua_pushnumber(L, _output);
                        
                    
                    
                    // Two results: the bool, then the value.
                    return 2;
            }
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _val = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                EncDouble _output = new EncDouble();
                
                    bool gen_ret = DoubleSerializer.Read( _val, out _output );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _output);
                        
                    
                    
                    return 2;
            }
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                List<double> _vals;
                
                    bool gen_ret = DoubleSerializer.Read( _stream, out _vals );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _vals);
                        
                    
                    
                    return 2;
            }
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                List<EncDouble> _vals;
                
                    bool gen_ret = DoubleSerializer.Read( _stream, out _vals );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _vals);
                        
                    
                    
                    return 2;
            }
            
        } catch(System.Exception gen_e) {
            // Any exception thrown while converting or reading surfaces in Lua as an error
            // prefixed with "c# exception:".
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        // Raised when the argument count is not one or the argument is not a recognised stream.
        return LuaAPI.luaL_error(L, "invalid arguments to DoubleSerializer.Read!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadEncDouble_xlua_st_(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
        
        	try {
        		
            
            // From a ViIStream, the EncDouble that was read is pushed through the translator as
            // the single result.
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                EncDouble _val = new EncDouble();
                
                    DoubleSerializer.ReadEncDouble( _stream, out _val );
                    translator.Push(L, _val);
                        
                    
                    return 1;
            }
            // From a ViStringIStream, the result is the bool from ReadEncDouble followed by the
            // EncDouble, e.g. ok, e = DoubleSerializer.ReadEncDouble(s).
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _val = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                EncDouble _output = new EncDouble();
                
                    bool gen_ret = DoubleSerializer.ReadEncDouble( _val, out _output );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _output);
                        
                    
                    
                    return 2;
            }
            
        } catch(System.Exception gen_e) {
            // Conversion or read exceptions become a Lua error carrying the exception text.
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        // No overload matched the single expected stream argument.
        return LuaAPI.luaL_error(L, "invalid arguments to DoubleSerializer.ReadEncDouble!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadListdouble_xlua_st_(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
        
        	try {
        		
            
            // From a ViIStream, the list of doubles that was read is pushed through the translator
            // as one result.
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                List<double> _vals;
                
                    DoubleSerializer.ReadListdouble( _stream, out _vals );
                    translator.Push(L, _vals);
                        
                    
                    return 1;
            }
            // From a ViStringIStream, the result is the success bool first and then the list,
            // which is pushed even when the flag is false.
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                List<double> _vals;
                
                    bool gen_ret = DoubleSerializer.ReadListdouble( _stream, out _vals );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _vals);
                        
                    
                    
                    return 2;
            }
            
        } catch(System.Exception gen_e) {
            // Exceptions during the list read surface as a Lua error.
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        // Raised when the argument count is not one or the argument is neither stream type.
        return LuaAPI.luaL_error(L, "invalid arguments to DoubleSerializer.ReadListdouble!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadListEncDouble_xlua_st_(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int gen_param_count = LuaAPI.lua_gettop(L);
        
        	try {
        		
            
            // From a ViIStream, the List<EncDouble> that was read is the single pushed result.
            if(gen_param_count == 1 && translator.Assignable<ViIStream>(L, 1))
            {
                ViIStream _stream = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                List<EncDouble> _vals;
                
                    DoubleSerializer.ReadListEncDouble( _stream, out _vals );
                    translator.Push(L, _vals);
                        
                    
                    return 1;
            }
            // From a ViStringIStream, the results are the bool and then the list, matching the
            // pattern used by the other ViStringIStream reads.
            if(gen_param_count == 1 && translator.Assignable<ViStringIStream>(L, 1))
            {
                ViStringIStream _stream = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                List<EncDouble> _vals;
                
                    bool gen_ret = DoubleSerializer.ReadListEncDouble( _stream, out _vals );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _vals);
                        
                    
                    
                    return 2;
            }
            
        } catch(System.Exception gen_e) {
            // Exceptions during the read become a Lua error with the exception text appended.
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        // Raised when neither stream branch matched the single argument.
        return LuaAPI.luaL_error(L, "invalid arguments to DoubleSerializer.ReadListEncDouble!");
        }
		
		
		
		
    }
}
