/*
 * Exposes the static ViVector3Serializer methods to Lua through xLua, so Lua code can write
 * ViVector3 values and lists into a ViOStream and read them back from a ViIStream or
 * ViStringIStream. __Register builds the class table for one Lua state. Each registered function
 * is a callback that finds the translator for that state, checks the argument count and types on
 * the Lua stack, and converts them to C# objects. It then calls the serializer and pushes the
 * results back. Overloads are picked at run time by testing branches in order, and the first
 * matching branch wins. C# exceptions, and argument sets that match no branch, both end as Lua
 * errors.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using System.Collections.Generic;
using XLua;
namespace XLua.CSObjectWrap
{
    public class ViVector3SerializerWrap
    {
        public static void __Register(RealStatePtr L)
        {
			// The translator tied to this Lua state does every conversion between Lua values and
			// C# objects in the callbacks below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All member counts are zero and the end call gets nulls, so instances get no methods,
			// getters or setters; Lua sees only the static functions.
			Utils.BeginObjectRegister(typeof(ViVector3Serializer), L, translator, 0, 0, 0, 0);
			
			
			Utils.EndObjectRegister(typeof(ViVector3Serializer), L, translator, null, null,
			    null, null, null);

		    // The 6 matches what is registered on the class table below: five functions plus
		    // UnderlyingSystemType.
		    Utils.BeginClassRegister(typeof(ViVector3Serializer), L, __CreateInstance, 6, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Append", _m_Append_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendList", _m_AppendList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadViVector3", _m_ReadViVector3_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Read", _m_Read_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadListViVector3", _m_ReadListViVector3_xlua_st_);
			
			
			// Lets Lua code reach the System.Type of the serializer through the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ViVector3Serializer));
			
			Utils.EndClassRegister(typeof(ViVector3Serializer), L, translator);
        }
		
		
        /// <summary>
        /// The attribute lets native Lua call this static method as a C function under
        /// ahead-of-time compilation, as every callback here needs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			// Calling the class as a constructor from Lua raises a Lua error, because the
			// serializer is only used through its static methods.
			return LuaAPI.luaL_error(L, "ViVector3Serializer does not have a constructor!");
        }
		
		
        
		
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Append_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The number of values on the Lua stack is the number of arguments Lua passed.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Two arguments, a stream and one vector, select the single-value overload; the
                // list overload is tried only if the second argument is not assignable to
                // ViVector3.
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<ViVector3>(L, 2)) 
                {
                    ViOStream _self = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    // The vector is read from stack slot 2 through the translator's Get into an
                    // out variable rather than through GetObject and a cast.
                    ViVector3 _vec;translator.Get(L, 2, out _vec);
                    
                    ViVector3Serializer.Append( _self, _vec );
                    
                    
                    
                    // Writing gives Lua no return values, so the count pushed is zero.
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<ViOStream>(L, 1)&& translator.Assignable<List<ViVector3>>(L, 2)) 
                {
                    ViOStream _self = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<ViVector3> _vl = (List<ViVector3>)translator.GetObject(L, 2, typeof(List<ViVector3>));
                    
                    ViVector3Serializer.Append( _self, _vl );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                // Concatenating the exception uses its ToString, so the Lua error text carries the
                // exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example with three arguments or a first argument
            // that is not a ViOStream.
            return LuaAPI.luaL_error(L, "invalid arguments to ViVector3Serializer.Append!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AppendList_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                
                {
                    // Arguments 1 and 2 are read without count or type checks, so any exception
                    // from the conversion or the call ends in the catch below.
                    ViOStream _os = (ViOStream)translator.GetObject(L, 1, typeof(ViOStream));
                    List<ViVector3> _vl = (List<ViVector3>)translator.GetObject(L, 2, typeof(List<ViVector3>));
                    
                    ViVector3Serializer.AppendList( _os, _vl );
                    
                    
                    
                    // This function never reaches an invalid-arguments error; it either returns
                    // here or raises the caught exception.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadViVector3_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
                // A ViIStream argument returns only the decoded vector, with no success flag.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    
                    ViVector3 _vec;
                    ViVector3Serializer.ReadViVector3( _is, out _vec );
                    // The out value is pushed as the single Lua result.
                    translator.Push(L, _vec);
                        
                    
                    
                    return 1;
                }
                // A ViStringIStream argument uses the overload that also reports success as a
                // bool.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    
                    ViVector3 _vec;
                    bool gen_ret = ViVector3Serializer.ReadViVector3( _is, out _vec );
                    // The flag is pushed before the vector, so Lua receives it as ok, vec.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _vec);
                        
                    
                    
                    // Two results are pushed, so two is returned to Lua.
                    return 2;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ViVector3Serializer.ReadViVector3!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Read_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
                // A single ViIStream argument is served by this branch and returns one vector.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    
                    ViVector3 _vec;
                    ViVector3Serializer.Read( _is, out _vec );
                    translator.Push(L, _vec);
                        
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    
                    List<ViVector3> _vl;
                    ViVector3Serializer.Read( _is, out _vl );
                    translator.Push(L, _vl);
                        
                    
                    
                    return 1;
                }
                // A single ViStringIStream argument is served by this branch, which pushes the
                // success flag and then the vector.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    
                    ViVector3 _v;
                    bool gen_ret = ViVector3Serializer.Read( _is, out _v );
                    // The bool goes first on the stack, matching the order in ReadViVector3 above.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _v);
                        
                    
                    
                    return 2;
                }
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    
                    List<ViVector3> _vl;
                    bool gen_ret = ViVector3Serializer.Read( _is, out _vl );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _vl);
                        
                    
                    
                    return 2;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Raised when the single argument is neither a ViIStream nor a ViStringIStream, or
            // when the argument count is not one.
            return LuaAPI.luaL_error(L, "invalid arguments to ViVector3Serializer.Read!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReadListViVector3_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Reading from a ViIStream gives back just the decoded list as one result.
                if(gen_param_count == 1&& translator.Assignable<ViIStream>(L, 1)) 
                {
                    ViIStream _is = (ViIStream)translator.GetObject(L, 1, typeof(ViIStream));
                    
                    List<ViVector3> _vl;
                    ViVector3Serializer.ReadListViVector3( _is, out _vl );
                    // The list is pushed through the translator as one Lua value.
                    translator.Push(L, _vl);
                        
                    
                    
                    return 1;
                }
                // Reading from a ViStringIStream also reports success; both the flag and the list
                // are pushed even when the flag is false.
                if(gen_param_count == 1&& translator.Assignable<ViStringIStream>(L, 1)) 
                {
                    ViStringIStream _is = (ViStringIStream)translator.GetObject(L, 1, typeof(ViStringIStream));
                    
                    List<ViVector3> _vl;
                    bool gen_ret = ViVector3Serializer.ReadListViVector3( _is, out _vl );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, _vl);
                        
                    
                    
                    return 2;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any argument count other than one, or an argument of neither stream
            // type.
            return LuaAPI.luaL_error(L, "invalid arguments to ViVector3Serializer.ReadListViVector3!");
        }
    }
}
