/*
 * Exposes the static helpers of UnityAssisstant to Lua. __Register builds a class table with one
 * callback per name. Most callbacks choose an overload from the Lua argument count and types,
 * convert the arguments with the state's ObjectTranslator, call UnityAssisstant and push any
 * result. Clone and ScreenToNGUIScale convert their single argument without checks. C# exceptions
 * and unmatched arguments both become Lua errors, and the class cannot be constructed from Lua.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;
    
    public class UnityAssisstantWrap
    {
        public UnityAssisstantWrap()
        {
        }
        
        /// <summary>
        /// Registers no instance members, then adds the six static functions to the class table
        /// under their C# names, with __CreateInstance as the constructor. The Begin calls must
        /// come before the End calls, and this must run before Lua uses the names.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(UnityAssisstant), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(UnityAssisstant), L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(typeof(UnityAssisstant), L, __CreateInstance, 7, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Destroy", _m_Destroy_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Instantiate", _m_Instantiate_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Clone", _m_Clone_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "JionTransform", _m_JionTransform_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ScreenToNGUIScale", _m_ScreenToNGUIScale_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Distance2", _m_Distance2_xlua_st_);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UnityAssisstant));
            
			Utils.EndClassRegister(typeof(UnityAssisstant), L, translator);
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // Calling the class table from Lua raises this Lua error instead of creating an
            // instance.
            return XLua.LuaDLL.Lua.luaL_error(L, "UnityAssisstant does not have a constructor!");
        }
        
        /// <summary>
        /// Backs Destroy, which takes its argument by ref. The callback passes a local variable and
        /// then pushes that local back, so Lua's single result is whatever reference Destroy left
        /// in it. GameObject derives from UnityEngine.Object, and the Object test runs first, so a
        /// GameObject argument passes that first test.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Destroy_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Exactly one argument is accepted. Any other count reaches the invalid-arguments
                // error.
                if(gen_param_count == 1&& translator.Assignable<UnityEngine.Object>(L, 1))
                {
                    UnityEngine.Object main = (UnityEngine.Object)translator.GetObject(L, 1, typeof(UnityEngine.Object));
                    
                    UnityAssisstant.Destroy( ref main );
                    translator.Push(L, main);
                        
                    
                    return 1;
                }
                if(gen_param_count == 1&& translator.Assignable<UnityEngine.GameObject>(L, 1))
                {
                    UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    
                    UnityAssisstant.Destroy( ref gameObject );
                    translator.Push(L, gameObject);
                        
                    
                    return 1;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityAssisstant.Destroy!");
        }
        
        /// <summary>
        /// Backs Instantiate. One argument copies a GameObject. Three arguments add a Vector3
        /// position and a Quaternion rotation. Either form pushes the GameObject returned as one
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Instantiate_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& translator.Assignable<UnityEngine.GameObject>(L, 1))
                {
                    UnityEngine.GameObject original = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    
                        UnityEngine.GameObject gen_ret = UnityAssisstant.Instantiate( original );
                        translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                // With three arguments, all three type tests must pass. For example, a rotation
                // given as a Vector3 fails the test and ends in the invalid-arguments error.
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& translator.Assignable<UnityEngine.Quaternion>(L, 3))
                {
                    UnityEngine.GameObject original = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    UnityEngine.Vector3 position;translator.Get(L, 2, out position);
                    UnityEngine.Quaternion rotation;translator.Get(L, 3, out rotation);
                    
                        UnityEngine.GameObject gen_ret = UnityAssisstant.Instantiate( original, position, rotation );
                        translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityAssisstant.Instantiate!");
        }
        
        /// <summary>
        /// Backs Clone(path). Index 1 is read as a string with no count or type check, and the
        /// GameObject returned for it is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Clone_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                
                
                    string path = LuaAPI.lua_tostring(L, 1);
                    
                        UnityEngine.GameObject gen_ret = UnityAssisstant.Clone( path );
                        translator.Push(L, gen_ret);
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Backs JionTransform, which has four forms: two Transforms, two GameObjects, and each of
        /// those with an added Vector3 position and Quaternion rotation. A count of 2 or 4 selects
        /// the pair of forms, and Transform is tried before GameObject. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_JionTransform_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.Transform>(L, 1)&& translator.Assignable<UnityEngine.Transform>(L, 2))
                {
                    UnityEngine.Transform model = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    
                    UnityAssisstant.JionTransform( model, target );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<UnityEngine.GameObject>(L, 2))
                {
                    UnityEngine.GameObject model = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    UnityEngine.GameObject target = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    UnityAssisstant.JionTransform( model, target );
                    
                    
                    
                    return 0;
                }
                // The four-argument forms need both objects to be of the same kind. A Transform
                // paired with a GameObject matches no branch.
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.Transform>(L, 1)&& translator.Assignable<UnityEngine.Transform>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Quaternion>(L, 4))
                {
                    UnityEngine.Transform model = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    UnityEngine.Vector3 position;translator.Get(L, 3, out position);
                    UnityEngine.Quaternion rotation;translator.Get(L, 4, out rotation);
                    
                    UnityAssisstant.JionTransform( model, target, position, rotation );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Quaternion>(L, 4))
                {
                    UnityEngine.GameObject model = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    UnityEngine.GameObject target = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    UnityEngine.Vector3 position;translator.Get(L, 3, out position);
                    UnityEngine.Quaternion rotation;translator.Get(L, 4, out rotation);
                    
                    UnityAssisstant.JionTransform( model, target, position, rotation );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityAssisstant.JionTransform!");
        }
        
        /// <summary>
        /// Backs ScreenToNGUIScale. Index 1 is converted to a Vector3 without a count or type
        /// check. The result is pushed with the translator's Vector3-specific push.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ScreenToNGUIScale_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                
                {
                    UnityEngine.Vector3 XYScreenPos;translator.Get(L, 1, out XYScreenPos);
                    
                        UnityEngine.Vector3 gen_ret = UnityAssisstant.ScreenToNGUIScale( XYScreenPos );
                        translator.PushUnityEngineVector3(L, gen_ret);
                    
                    
                    return 1;
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Backs Distance2. The Vector3 pair is tested before the Vector2 pair, so a pair that
        /// passes both tests uses the Vector3 overload. The float result is pushed as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Distance2_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.Vector3>(L, 1)&& translator.Assignable<UnityEngine.Vector3>(L, 2))
                {
                    UnityEngine.Vector3 left;translator.Get(L, 1, out left);
                    UnityEngine.Vector3 right;translator.Get(L, 2, out right);
                    
                        float gen_ret = UnityAssisstant.Distance2( left, right );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    return 1;
                }
                // Both arguments must pass the same test. A Vector3 mixed with a Vector2 is used
                // only if both pass one of the two tests.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.Vector2>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2))
                {
                    UnityEngine.Vector2 left;translator.Get(L, 1, out left);
                    UnityEngine.Vector2 right;translator.Get(L, 2, out right);
                    
                        float gen_ret = UnityAssisstant.Distance2( left, right );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    return 1;
                }
            } catch(System.Exception gen_e) {
                // Exceptions raised inside UnityAssisstant.Distance2 end here as a Lua error
                // carrying the exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityAssisstant.Distance2!");
        }
		
		
		
		
    }
}
