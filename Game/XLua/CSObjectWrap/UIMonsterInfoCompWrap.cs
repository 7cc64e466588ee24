/*
 * Exposes UIMonsterInfoComp to Lua. __Register builds an instance method table with three
 * functions, and a class table with a constructor and UnderlyingSystemType. Each function reads
 * its arguments from fixed Lua stack slots, where slot 1 holds the component. It then calls into
 * C# and turns any thrown exception into a Lua error that carries the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class UIMonsterInfoCompWrap
    {
		public UIMonsterInfoCompWrap()
		{
		}

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The 3 sizes the instance method table for the three functions registered below, so
			// the two must change together.
			Utils.BeginObjectRegister(typeof(UIMonsterInfoComp), L, translator, 0, 3, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowInfoPanel", _m_ShowInfoPanel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelayedCall", _m_DelayedCall);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelDelayedCall", _m_CancelDelayedCall);
			
			
			Utils.EndObjectRegister(typeof(UIMonsterInfoComp), L, translator, null, null, 
			    null, null, null);

            // The 1 is the single class field, UnderlyingSystemType, registered on the next line.
            Utils.BeginClassRegister(typeof(UIMonsterInfoComp), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UIMonsterInfoComp));
			
			
			Utils.EndClassRegister(typeof(UIMonsterInfoComp), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
				// Only a call with exactly one value on the stack builds an instance; any extra
				// argument falls through to the invalid-arguments error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					UIMonsterInfoComp gen_ret = new UIMonsterInfoComp();
					translator.Push(L, gen_ret);
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// luaL_error raises the error inside Lua, so the returned count only satisfies the
				// callback signature.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to UIMonsterInfoComp constructor!");
			
        }
        
		
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ShowInfoPanel(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the component the method was called on, the self of a colon call such as
            // comp:ShowInfoPanel(id, name, icon).
            UIMonsterInfoComp gen_to_be_invoked = (UIMonsterInfoComp)translator.FastGetCSObj(L, 1);
            try {
                
			    
                {
                    int _monsterId = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    string _icon = LuaAPI.lua_tostring(L, 4);
                    
                    gen_to_be_invoked.ShowInfoPanel( _monsterId, _name, _icon );
                    
                    
                    
                    // ShowInfoPanel gives nothing back, so zero results are reported to Lua.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DelayedCall(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMonsterInfoComp gen_to_be_invoked = (UIMonsterInfoComp)translator.FastGetCSObj(L, 1);
            try {
                
			    
                {
                    float _iDelay = (float)LuaAPI.lua_tonumber(L, 2);
                    LuaFunction func = (LuaFunction)translator.GetObject(L, 3, typeof(LuaFunction));
                    // Every argument from slot 4 on is gathered into args, so
                    // comp:DelayedCall(1.5, f, a, b) gives a delay of 1.5, func f and args {a, b}.
                    object[] args = translator.GetParams<object>(L, 4);
                    
                    // The work goes to LuaInterfaceExtension with the component passed in, not to
                    // a method on UIMonsterInfoComp itself.
                    LuaInterfaceExtension.DelayedCall( gen_to_be_invoked, _iDelay, func, args );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CancelDelayedCall(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMonsterInfoComp gen_to_be_invoked = (UIMonsterInfoComp)translator.FastGetCSObj(L, 1);
            try {
                
			    
                {
                    // Only the component and this function reach the cancel helper, so they are
                    // all it has to pick out the pending call.
                    LuaFunction func = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                    
                    LuaInterfaceExtension.CancelDelayedCall( gen_to_be_invoked, func );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
