/*
 * Exposes ViReceiveDataUInt8 to Lua through xLua. __Register installs an __eq metamethod, four
 * instance methods, a read-only Value getter and a constructor that takes no arguments. Each
 * callback finds the ObjectTranslator for the Lua state and reads self from stack slot 1 and any
 * arguments from slot 2 onward. It then calls the C# member, pushes any result and returns how
 * many values it pushed. A C# exception is turned into a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
public class ViReceiveDataUInt8Wrap
{
	public static void __Register(IntPtr L)
	{
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		// The counts 1, 4, 1, 0 match the one metamethod, four methods, one getter and zero
		// setters registered before EndObjectRegister, so adding or removing a member here means
		// changing them too.
		Utils.BeginObjectRegister(typeof(ViReceiveDataUInt8), L, translator, 1, 4, 1, 0, -1);
        Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__eq", __EqMeta);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate", _m_OnUpdate);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHashCode", _m_GetHashCode);
		Utils.RegisterFunc(L, Utils.METHOD_IDX, "Equals", _m_Equals);
		Utils.RegisterFunc(L, Utils.GETTER_IDX, "Value", _g_get_Value);
		Utils.EndObjectRegister(typeof(ViReceiveDataUInt8), L, translator, null, null, null, null, null);

		// Class-level table: __CreateInstance handles calls on the class itself, and the 1 counts
		// the single class field UnderlyingSystemType registered next.
		Utils.BeginClassRegister(typeof(ViReceiveDataUInt8), L, __CreateInstance, 1, 0, 0);
		Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ViReceiveDataUInt8));
		Utils.EndClassRegister(typeof(ViReceiveDataUInt8), L, translator);
	}

    /// <summary>
    /// The attribute lets this static method be handed to native Lua as a callback under AOT
    /// compilation such as IL2CPP.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int __CreateInstance(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
	try
	{
            // When Lua calls the class table, the table itself is argument 1, so a top of exactly
            // 1 means no constructor arguments were given; any extra argument falls through to the
            // error below.
            if(LuaAPI.lua_gettop(L) == 1)
            {
		    ViReceiveDataUInt8 gen_ret = new ViReceiveDataUInt8();
			translator.Push(L, gen_ret);
            return 1;
            }
        }
        catch(Exception gen_e)
        {
            // luaL_error raises a Lua error and does not return normally; the return only
            // satisfies the C# signature.
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        return LuaAPI.luaL_error(L, "invalid arguments to ViReceiveDataUInt8 constructor!");
        
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int __EqMeta(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        
		try 
		{
            // First form: both sides are ViReceiveDataUInt8, compared with that type's C# ==
            // operator.
            if(translator.Assignable<ViReceiveDataUInt8>(L, 1) && translator.Assignable<ViReceiveDataUInt8>(L, 2))
            {
			    ViReceiveDataUInt8 gen_to_be_compared = (ViReceiveDataUInt8)translator.GetObject(L, 1, typeof(ViReceiveDataUInt8));
			    ViReceiveDataUInt8 gen_other_to_be_compared = (ViReceiveDataUInt8)translator.GetObject(L, 2, typeof(ViReceiveDataUInt8));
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
            // Second form, tried only if the first did not match: a Lua number on the right is
            // cast to byte (3.7 becomes 3) and compared with the instance by an == operator that
            // accepts a byte.
            if(translator.Assignable<ViReceiveDataUInt8>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
            {
			    ViReceiveDataUInt8 gen_to_be_compared = (ViReceiveDataUInt8)translator.GetObject(L, 1, typeof(ViReceiveDataUInt8));
			    byte gen_other_to_be_compared = (byte)LuaAPI.lua_tonumber(L, 2);
			    LuaAPI.lua_pushboolean(L, gen_to_be_compared == gen_other_to_be_compared);
			    return 1;
			}
		}
		catch(Exception gen_e)
		{
			return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		}
		
        return LuaAPI.luaL_error(L, "invalid arguments to right hand of == operator, need ViReceiveDataUInt8!");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _m_OnUpdate(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        // Self is read from slot 1 with no type check, and unlike Start this callback checks
        // neither the argument count nor the types before converting slots 2 to 4.
        ViReceiveDataUInt8 gen_to_be_invoked = (ViReceiveDataUInt8)translator.FastGetCSObj(L, 1);
        
        
        try {
            
            {
                // The level is read as a double and cast to byte, so 2.9 arrives as 2.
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
        ViReceiveDataUInt8 gen_to_be_invoked = (ViReceiveDataUInt8)translator.FastGetCSObj(L, 1);
            
        // The count includes self, so a call with level, stream and entity gives 4.
        int gen_param_count = LuaAPI.lua_gettop(L);
        
        try {
            
            // Overload choice: a number no larger than 255 binds to the byte overload, so 200
            // picks this branch while 300 fails the bound and falls to the ushort branch below;
            // the order matters because that second test would also accept 200.
            if(gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_tonumber(L, 2) <= byte.MaxValue&& translator.Assignable<ViIStream>(L, 3)&& translator.Assignable<ViEntity>(L, 4)) 
            {
                byte _level = (byte)LuaAPI.lua_tonumber(L, 2);
                ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                ViEntity _entity = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                
                gen_to_be_invoked.Start( _level, _stream, _entity );
                
                // Start pushes nothing, so zero results are returned to Lua.
                return 0;
            }
            if(gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<ViIStream>(L, 3)&& translator.Assignable<ViEntity>(L, 4)) 
            {
                // Here the number is read as an integer and cast to ushort, so 300 arrives as 300.
                ushort _level = (ushort)LuaAPI.xlua_tointeger(L, 2);
                ViIStream _stream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                ViEntity _entity = (ViEntity)translator.GetObject(L, 4, typeof(ViEntity));
                
                gen_to_be_invoked.Start( _level, _stream, _entity );
                
                return 0;
            }
            
        } catch(Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        // Reached when the count is not 4, when slot 2 is not a number, or when slot 3 or slot 4
        // cannot be assigned to ViIStream or ViEntity.
        return LuaAPI.luaL_error(L, "invalid arguments to ViReceiveDataUInt8.Start!");
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _m_GetHashCode(IntPtr L)
    {
		ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        ViReceiveDataUInt8 gen_to_be_invoked = (ViReceiveDataUInt8)translator.FastGetCSObj(L, 1);
        
        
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
        ViReceiveDataUInt8 gen_to_be_invoked = (ViReceiveDataUInt8)translator.FastGetCSObj(L, 1);
        
        
        try {
            
            {
                // Slot 2 is fetched as plain object, so any Lua value is accepted and the
                // comparison is left to the instance's Equals.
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
            
			    ViReceiveDataUInt8 gen_to_be_invoked = (ViReceiveDataUInt8)translator.FastGetCSObj(L, 1);
                // Value is pushed as a Lua integer, so Lua sees a plain number rather than a
                // wrapped object.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.Value);
            
        } catch(Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        return 1;
    }
}
}
