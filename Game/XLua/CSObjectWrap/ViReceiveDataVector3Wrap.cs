/*
 * Binds ViReceiveDataVector3 to Lua. Registration installs an __eq metamethod, OnUpdate, Start,
 * GetHashCode and Equals as methods, a read-only Value getter and an argument-free constructor.
 * Equality also accepts a ViVector3 on the right-hand side. Value reaches Lua as an object pushed
 * by the translator rather than as a number. Each callback returns the count of values it pushed,
 * and C# exceptions become Lua errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
/// <summary>
/// Holds only static members; __Register is the entry point that installs every other callback into
/// the Lua state.
/// </summary>
public class ViReceiveDataVector3Wrap
{
	public static void __Register(IntPtr L)
	{
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		// The counts 1, 4, 1, 0 stand for one metamethod, four methods, one getter and no setters,
		// the same numbers as the registrations that follow, and they must be kept in step with
		// them.
		Utils.BeginObjectRegister(typeof(ViReceiveDataVector3), L, translator, 1, 4, 1, 0, -1);
        Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__eq", __EqMeta);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate", _m_OnUpdate);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHashCode", _m_GetHashCode);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "Equals", _m_Equals);
		Utils.RegisterFunc(L, Utils.GETTER_IDX, "Value", _g_get_Value);
		Utils.EndObjectRegister(typeof(ViReceiveDataVector3), L, translator, null, null, null, null, null);

		// The 1 counts the UnderlyingSystemType class field registered next, and the two zeros
		// mean there are no static getters or setters.
		Utils.BeginClassRegister(typeof(ViReceiveDataVector3), L, __CreateInstance, 1, 0, 0);
		Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ViReceiveDataVector3));
		Utils.EndClassRegister(typeof(ViReceiveDataVector3), L, translator);
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int __CreateInstance(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
	try
	{
            // A top of 1 is just the class table from a call like ViReceiveDataVector3(); any
            // constructor argument makes the top larger and ends in the error below.
            if(LuaAPI.lua_gettop(L) == 1)
            {
		    ViReceiveDataVector3 gen_ret = new ViReceiveDataVector3();
			translator.Push(L, gen_ret);
            return 1;
            }
        }
        catch(Exception gen_e)
        {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        return LuaAPI.luaL_error(L, "invalid arguments to ViReceiveDataVector3 constructor!");
        
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int __EqMeta(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
		try 
		{
            // Both operands are wrapped instances, compared by the type's C# == operator.
            if(translator.Assignable<ViReceiveDataVector3>(L, 1) && translator.Assignable<ViReceiveDataVector3>(L, 2))
            {
			    ViReceiveDataVector3 gen_to_be_compared = (ViReceiveDataVector3)translator.GetObject(L, 1, typeof(ViReceiveDataVector3));
			    ViReceiveDataVector3 gen_other_to_be_compared = (ViReceiveDataVector3)translator.GetObject(L, 2, typeof(ViReceiveDataVector3));
			    LuaAPI.lua_pushboolean(L, gen_to_be_compared == gen_other_to_be_compared);
			    return 1;
			}
		}
		catch(Exception gen_e)
		{
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
		
		
		try 
		{
            // Fallback when the right side is a ViVector3: translator.Get fills the out variable
            // from slot 2, and the comparison uses an == operator that accepts a ViVector3.
            if(translator.Assignable<ViReceiveDataVector3>(L, 1) && translator.Assignable<ViVector3>(L, 2))
            {
			    ViReceiveDataVector3 gen_to_be_compared = (ViReceiveDataVector3)translator.GetObject(L, 1, typeof(ViReceiveDataVector3));
			    ViVector3 gen_other_to_be_compared;translator.Get(L, 2, out gen_other_to_be_compared);
			    LuaAPI.lua_pushboolean(L, gen_to_be_compared == gen_other_to_be_compared);
			    return 1;
			}
		}
		catch(Exception gen_e)
		{
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
		
        // Reached for any other right side, such as a number or a string.
        return LuaAPI.luaL_error(L, "invalid arguments to right hand of == operator, need ViReceiveDataVector3!");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _m_OnUpdate(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        // Self is taken from slot 1 without a type check, and the slots after it are converted
        // without checking their count or types.
        ViReceiveDataVector3 gen_to_be_invoked = (ViReceiveDataVector3)translator.FastGetCSObj(L, 1);
        
        
        try {
            
            {
                // The level arrives as a double and is cast to byte, which drops the fraction.
                byte _level = (byte)LuaAPI.lua_tonumber(L, 2);
                ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                ViEntity _entity = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                
                bool gen_ret = gen_to_be_invoked.OnUpdate( _level, _stream, _entity );
                LuaAPI.lua_pushboolean(L, gen_ret);
            
            return 1;
            }
            
        } catch(Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _m_Start(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        ViReceiveDataVector3 gen_to_be_invoked = (ViReceiveDataVector3)translator.FastGetCSObj(L, 1);
            
        // Counts self plus the three arguments, so a valid call has 4.
        int gen_param_count = LuaAPI.lua_gettop(L);
        
        try {
            
            // A number up to 255 takes the byte overload, while 256 or more falls to the ushort
            // test below; that test would also accept small numbers, so this one must stay first.
            if(gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_tonumber(L, 2) <= byte.MaxValue&& translator.Assignable<ViIStream>(L, 3)&& translator.Assignable<ViEntity>(L, 4)) 
            {
                byte _level = (byte)LuaAPI.lua_tonumber(L, 2);
                ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                ViEntity _entity = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                
                gen_to_be_invoked.Start( _level, _stream, _entity );
                
                return 0;
            }
            if(gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<ViIStream>(L, 3)&& translator.Assignable<ViEntity>(L, 4)) 
            {
                // Read as an integer and cast to ushort, so a value such as 1000 keeps its value
                // here.
                ushort _level = (ushort)LuaAPI.xlua_tointeger(L, 2);
                ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                ViEntity _entity = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                
                gen_to_be_invoked.Start( _level, _stream, _entity );
                
                return 0;
            }
            
        } catch(Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        // Only reached when the checks for both overloads failed.
        return LuaAPI.luaL_error(L, "invalid arguments to ViReceiveDataVector3.Start!");
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _m_GetHashCode(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        ViReceiveDataVector3 gen_to_be_invoked = (ViReceiveDataVector3)translator.FastGetCSObj(L, 1);
        
        
        try {
            
            {
                    int gen_ret = gen_to_be_invoked.GetHashCode(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
            
            return 1;
            }
            
        } catch(Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _m_Equals(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        ViReceiveDataVector3 gen_to_be_invoked = (ViReceiveDataVector3)translator.FastGetCSObj(L, 1);
        
        
        try {
            
            {
                // Any Lua value is fetched as object and passed on, and the instance's Equals
                // decides the result.
                object _obj = translator.GetObject(L, 2, typeof(object));
                
                bool gen_ret = gen_to_be_invoked.Equals( _obj );
                LuaAPI.lua_pushboolean(L, gen_ret);
            
            return 1;
            }
            
        } catch(Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _g_get_Value(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		try {
            
			    ViReceiveDataVector3 gen_to_be_invoked = (ViReceiveDataVector3)translator.FastGetCSObj(L, 1);
                // Value is boxed and pushed through the translator, so Lua gets whatever
                // representation the translator uses for ViVector3 instead of a number.
                translator.Push(L, (object)gen_to_be_invoked.Value);
            
        } catch(Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        return 1;
    }
}
}
