/*
 * Makes ViReceiveDataFloat usable from Lua in the same way the double wrapper handles its type.
 * __Register builds the instance metatable and the class table. Each callback reads its arguments
 * from fixed Lua stack slots, calls the C# member and pushes at most one result, raising a Lua
 * error on bad arguments or a caught exception. The float-specific steps are narrowing a Lua
 * number to float in the == metamethod and widening Value back to a Lua number.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for ViReceiveDataFloat, with the same layout as the double wrapper: one
    /// metamethod, four methods, one getter and a constructor.
    /// </summary>
    public class ViReceiveDataFloatWrap
    {
		/// <summary>
		/// The name strings given here, such as "Start" and "Value", are exactly the keys Lua code
		/// must use, so renaming one changes what scripts can call.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// Each Lua state has its own translator, found from L.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(ViReceiveDataFloat);
			// The counts 1, 4, 1, 0 are the slots for metamethods, methods, getters and setters.
			// Keep them in step with the RegisterFunc calls below.
			Utils.BeginObjectRegister(type, L, translator, 1, 4, 1, 0, -1);
			
			Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__eq", __EqMeta);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate", _m_OnUpdate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHashCode", _m_GetHashCode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Equals", _m_Equals);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Value", _g_get_Value);

			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // The 1 reserves the class-table slot that UnderlyingSystemType fills on the next
		    // line, and __CreateInstance becomes the handler for calling the class table.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ViReceiveDataFloat));
			
            Utils.EndClassRegister(type, L, translator);
        }
		
		/// <summary>
		/// Lua's __call puts the class table in slot 1, so exactly one stack value means the script
		/// passed no arguments. ViReceiveDataFloat() succeeds, while ViReceiveDataFloat(1) falls
		/// through to the constructor error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
                if(__gen_param_count == 1)
                {
					ViReceiveDataFloat __gen_ret = new ViReceiveDataFloat();
					// Push wraps the new object for Lua; the 1 returned counts that single result.
					translator.Push(L, __gen_ret);
                    return 1;
                }
                
            }
            catch(Exception __gen_e)
            {
                // Any C# exception is reported to Lua as an error with the exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ViReceiveDataFloat constructor!");
        }
		
		
		/// <summary>
		/// Handles == with the wrapped object in slot 1. The right side can be another
		/// ViReceiveDataFloat or a Lua number, and anything else reaches the error naming the
		/// required type.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __EqMeta(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if (translator.Assignable<ViReceiveDataFloat>(L, 1) && translator.Assignable<ViReceiveDataFloat>(L, 2))
                {
                    ViReceiveDataFloat self = (ViReceiveDataFloat)translator.GetObject(L, 1, typeof(ViReceiveDataFloat));
                    ViReceiveDataFloat other = (ViReceiveDataFloat)translator.GetObject(L, 2, typeof(ViReceiveDataFloat));
                    // Both sides are ViReceiveDataFloat here, so the result is C#'s == for that
                    // type.
                    LuaAPI.lua_pushboolean(L, self == other);
                    return 1;
                }
                if (translator.Assignable<ViReceiveDataFloat>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    ViReceiveDataFloat self = (ViReceiveDataFloat)translator.GetObject(L, 1, typeof(ViReceiveDataFloat));
                    // The Lua number is narrowed to float before comparing. For example, 0.1
                    // becomes about 0.100000001490116, so a double written in script can differ
                    // from the stored float.
                    float other = (float)LuaAPI.lua_tonumber(L, 2);
                    LuaAPI.lua_pushboolean(L, self == other);
                    return 1;
                }
                
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to right hand of == operator, need ViReceiveDataFloat!");
        }
		
        
		
		
		/// <summary>
		/// Takes its arguments by position with no overload selection: op from slot 2, stream from
		/// slot 3 and entity from slot 4. It pushes OnUpdate's boolean as the one result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            ViReceiveDataFloat gen_to_be_invoked = (ViReceiveDataFloat)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    // The byte cast truncates the op number toward zero, so 7.5 becomes 7.
                    byte _op = (byte)LuaAPI.lua_tonumber(L, 2);
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                    ViEntity _self = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                    
                    bool gen_ret = gen_to_be_invoked.OnUpdate( _op, _stream, _self );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Chooses between the byte and ushort Start overloads by the value in slot 2. Both
        /// branches need four stack values in total, with a number, a ViIStream and a ViEntity in
        /// slots 2 to 4. A call failing both tests gets the Start argument error at the end.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Start(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            ViReceiveDataFloat gen_to_be_invoked = (ViReceiveDataFloat)translator.FastGetCSObj(L, 1);
            
            
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
                // The byte test comes first, so 255 still uses the byte overload and only 256 and
                // above move on to the ushort branch.
                if(gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_tonumber(L, 2) <= byte.MaxValue&& translator.Assignable<ViIStream>(L, 3) && translator.Assignable<ViEntity>(L, 4)) 
                {
                    // A fractional bitmask is truncated toward zero before Start sees it.
                    byte _bitmask = (byte)LuaAPI.lua_tonumber(L, 2);
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                    ViEntity _self = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                    
                    gen_to_be_invoked.Start( _bitmask, _stream, _self );
                    
                    
                    
                    // Start has no result, so the return count is 0.
                    return 0;
                }
                if(gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<ViIStream>(L, 3) && translator.Assignable<ViEntity>(L, 4)) 
                {
                    // Here the number is read through xlua_tointeger rather than lua_tonumber and
                    // narrowed to ushort, so 4096 arrives as ushort 4096.
                    ushort _bitmask = (ushort)LuaAPI.xlua_tointeger(L, 2);
                    ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                    ViEntity _self = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                    
                    gen_to_be_invoked.Start( _bitmask, _stream, _self );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to ViReceiveDataFloat.Start!");
        }
        
        /// <summary>
        /// Returns the object's own hash code to Lua as an integer; no Lua-side hashing is
        /// involved.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetHashCode(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            ViReceiveDataFloat gen_to_be_invoked = (ViReceiveDataFloat)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    
                    int gen_ret = gen_to_be_invoked.GetHashCode(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Whatever Lua passes in slot 2 is converted to System.Object and handed to the class's
        /// Equals, whose boolean is pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Equals(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            ViReceiveDataFloat gen_to_be_invoked = (ViReceiveDataFloat)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                {
                    System.Object _obj = translator.GetObject(L, 2, typeof(System.Object));
                    
                    bool gen_ret = gen_to_be_invoked.Equals( _obj );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Runs when Lua reads obj.Value. The float is widened to double for lua_pushnumber, and
        /// the widening is exact, so a stored 0.3f reads in Lua as about 0.300000011920929 rather
        /// than 0.3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Value(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
			    ViReceiveDataFloat gen_to_be_invoked = (ViReceiveDataFloat)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.Value);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
		
		
		
		
    }
}
