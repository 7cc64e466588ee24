/*
 * Exposes SkillControllerContext instance methods to Lua as static lua_CSFunction callbacks, one
 * callback per method, as part of the SkillControllerContext wrapper class. Every callback takes
 * the same path: it finds the ObjectTranslator bound to the calling Lua state, takes the target
 * object from stack slot 1 (the receiver of a colon call), reads the remaining slots into C#
 * values, calls the method, pushes any result and returns how many values it pushed. Methods with
 * optional trailing parameters pick an overload by checking the argument count and the Lua type of
 * each slot, and raise an "invalid arguments" Lua error when nothing matches. Any C# exception
 * thrown while converting or calling becomes a Lua error carrying the exception text, so it
 * reaches the Lua caller rather than crossing the native boundary.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public partial class SkillControllerContextWrap
    {
		
		
		/// <summary>
		/// Lua entry for StopWeaponTrail, which takes nothing beyond the receiver and returns
		/// nothing. The MonoPInvokeCallback attribute lets this static method be handed to native
		/// Lua code as a lua_CSFunction; it has to be static because Lua passes only the state
		/// pointer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopWeaponTrail(RealStatePtr L)
        {
            try {
			
			    // The translator is looked up on each call from the state pointer, because a
			    // static callback holds no reference to it. It converts Lua values to C# objects
			    // and back.
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Slot 1 holds the receiver of a colon call such as ctx:StopWeaponTrail(). If that
				// slot holds some other C# type, the cast throws and the catch below reports it as
				// a Lua error.
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
	            
			    
                    gen_to_be_invoked.StopWeaponTrail(  );
                    
                // Zero tells Lua that nothing was pushed, so the call yields no results.
                return 0;
            } catch(Exception gen_e) {
                // The error is raised in the calling Lua code, with the exception's full text
                // after the "c# exception:" prefix. The returned int only satisfies the callback
                // signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Dispatches ShowCharacterStickEffect to one of two overloads by argument count: the path
        /// plus a bool goes to the two-argument form, and a path alone goes to the one-argument
        /// form. Counts include the receiver, so ctx:ShowCharacterStickEffect(p, true) gives a
        /// stack top of 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowCharacterStickEffect(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
				// lua_gettop counts every value on the stack: the receiver plus each argument,
				// including trailing nils that the caller wrote out explicitly.
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The longer overload is tested first. The path may be nil or a string, but bAll
                // must be a real Lua boolean. Passing nil or 1 for bAll fails this test, and with
                // three values on the stack the next test fails too.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    string _path = LuaAPI.lua_tostring(L, 2);
                    bool _bAll = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.ShowCharacterStickEffect( _path, _bAll );
                    
                    return 0;
                }
                // Reached for a path alone; ctx:ShowCharacterStickEffect("fx") has a top of 2 and
                // lands here.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string _path = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.ShowCharacterStickEffect( _path );
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reaching this line means neither the count nor the slot types matched an overload,
            // for example when a number is passed as the path. The caller receives this message as
            // a Lua error.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.ShowCharacterStickEffect!");
        }
        
        /// <summary>
        /// HideCharacterStickEffect takes a single path with no count or type check, so whatever
        /// sits in slot 2 is read as a string and any extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HideCharacterStickEffect(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        // Under the Lua C API a number in this slot is converted to its text form. The
			        // overloaded wrappers above would reject a number here, but this one accepts
			        // it.
			        string _path = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.HideCharacterStickEffect( _path );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls HideAllCharacterStickEffectOnExit with no arguments. Anything passed after the
        /// receiver stays on the stack unread.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HideAllCharacterStickEffectOnExit(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.HideAllCharacterStickEffectOnExit(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a tag name and two flags to EnableMeleeWeaponAttackObject. No overload check is
        /// made, so every slot is read whether or not Lua supplied it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableMeleeWeaponAttackObject(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        string _tagName = LuaAPI.lua_tostring(L, 2);
                    // lua_toboolean treats only nil and false as false. An omitted flag therefore
                    // becomes false, while 0 or "" becomes true, following Lua truth rules.
                    bool _useEffect = LuaAPI.lua_toboolean(L, 3);
                    // With ctx:EnableMeleeWeaponAttackObject("tag", true), slot 4 is empty, so
                    // autoDisable is false.
                    bool _autoDisable = LuaAPI.lua_toboolean(L, 4);
                    
                    gen_to_be_invoked.EnableMeleeWeaponAttackObject( _tagName, _useEffect, _autoDisable );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Counterpart to the enable wrapper above; it calls DisableMeleeWeaponAttackObject with
        /// only the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DisableMeleeWeaponAttackObject(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.DisableMeleeWeaponAttackObject(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls SwicthOnWeapon, spelled as declared, with no arguments and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SwicthOnWeapon(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.SwicthOnWeapon(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls SwitchOffWeapon with no arguments; it is the off counterpart of the wrapper above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SwitchOffWeapon(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.SwitchOffWeapon(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Chooses between PlaySkillAction(actionName, transitionTime, atomTransition) and
        /// PlaySkillAction(actionName, transitionTime). For example, ctx:PlaySkillAction("Attack",
        /// 0.2) gives a top of 3, fails the first test on count, and passes the second because slot
        /// 3 is a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlaySkillAction(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The transition time must have the Lua type number. A numeric string like "0.2"
                // reports LUA_TSTRING and fails both branches.
                if(gen_param_count == 4&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) 
                {
                    string _actionName = LuaAPI.lua_tostring(L, 2);
                    // lua_tonumber yields a double, which is narrowed to float here, so digits
                    // beyond single precision are lost.
                    float _transitionTime = (float)LuaAPI.lua_tonumber(L, 3);
                    bool _atomTransition = LuaAPI.lua_toboolean(L, 4);
                    
                    gen_to_be_invoked.PlaySkillAction( _actionName, _transitionTime, _atomTransition );
                    
                    return 0;
                }
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    string _actionName = LuaAPI.lua_tostring(L, 2);
                    float _transitionTime = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.PlaySkillAction( _actionName, _transitionTime );
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when, for example, only the action name is passed: the top is 2, which
            // matches neither the four-value nor the three-value form.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.PlaySkillAction!");
        }
        
        /// <summary>
        /// Looks up a GameObject by dummy name through GetDummyObjectFromAttacker and hands it back
        /// to Lua as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetDummyObjectFromAttacker(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        string _dummyName = LuaAPI.lua_tostring(L, 2);
                    
                        UnityEngine.GameObject gen_ret = gen_to_be_invoked.GetDummyObjectFromAttacker( _dummyName );
                        // translator.Push converts the returned GameObject into a Lua value on top
                        // of the stack for the caller.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // One value was pushed, so the Lua call produces exactly one result.
                    return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Wraps a method that has two ref Vector3 parameters. Lua supplies the starting pos and
        /// euler in slots 6 and 7, and the callback returns both vectors after the call, pos first,
        /// as in local p, e = ctx:GetDummyPositionAndEulerFromAttacker(name, defPos, false, offset,
        /// p0, e0).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetDummyPositionAndEulerFromAttacker(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        string _dummyName = LuaAPI.lua_tostring(L, 2);
			        // translator.Get fills the struct from the Lua value in slot 3. The same call
			        // reads offset, pos and euler from slots 5, 6 and 7.
			        UnityEngine.Vector3 _defaultPos;translator.Get(L, 3, out _defaultPos);
                    bool _bSkillLeft = LuaAPI.lua_toboolean(L, 4);
			        UnityEngine.Vector3 _offset;translator.Get(L, 5, out _offset);
			        UnityEngine.Vector3 _pos;translator.Get(L, 6, out _pos);
			        UnityEngine.Vector3 _euler;translator.Get(L, 7, out _euler);
                    
                    // pos and euler are passed by ref, so whatever the method writes to them lands
                    // in these locals before they are pushed.
                    gen_to_be_invoked.GetDummyPositionAndEulerFromAttacker( _dummyName, _defaultPos, _bSkillLeft, _offset, ref _pos, ref _euler );
                    // Each vector from the call is pushed as a result and is also passed to
                    // UpdateUnityEngineVector3 with its original slot index, 6 for pos and 7 for
                    // euler.
                    translator.PushUnityEngineVector3(L, _pos);
                        translator.UpdateUnityEngineVector3(L, 6, _pos);
                    translator.PushUnityEngineVector3(L, _euler);
                        translator.UpdateUnityEngineVector3(L, 7, _euler);
                    
                    
                    // Two results in push order: pos, then euler.
                    return 2;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Calls SkillEnableMasterFreeMode with only the receiver; it pairs with the disable
        /// wrapper below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillEnableMasterFreeMode(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.SkillEnableMasterFreeMode(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls SkillDisableMasterFreeMode, the counterpart of the enable wrapper above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillDisableMasterFreeMode(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.SkillDisableMasterFreeMode(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls StopSkillActionManual with no arguments and gives Lua no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopSkillActionManual(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.StopSkillActionManual(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls StopTraceSkillTarget; like the other no-argument wrappers, it never reads the
        /// stack past slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopTraceSkillTarget(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.StopTraceSkillTarget(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls MasterForceSkillReleaseAttacker with only the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_MasterForceSkillReleaseAttacker(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.MasterForceSkillReleaseAttacker(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls ReleaseAttacker with only the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReleaseAttacker(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.ReleaseAttacker(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls AttackerIsDead as a plain statement and returns zero, so Lua gets no result from
        /// this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AttackerIsDead(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.AttackerIsDead(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls SkillToHitSelf with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillToHitSelf(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.SkillToHitSelf(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Picks between the four-parameter form that ends with force_master and the
        /// three-parameter form without it. Slot 3 must pass translator.Assignable for Vector2
        /// before Get reads it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DelaySkillToFriendInRound(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Five values mean receiver, delay, radius, interval and a boolean flag, as in
                // ctx:DelaySkillToFriendInRound(0.5, v2, 0.1, true).
                if(gen_param_count == 5&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)) 
                {
                    float _delayTime = (float)LuaAPI.lua_tonumber(L, 2);
                    UnityEngine.Vector2 _massRadius;translator.Get(L, 3, out _massRadius);
                    float _skillTraceInterval = (float)LuaAPI.lua_tonumber(L, 4);
                    bool _force_master = LuaAPI.lua_toboolean(L, 5);
                    
                    gen_to_be_invoked.DelaySkillToFriendInRound( _delayTime, _massRadius, _skillTraceInterval, _force_master );
                    
                    return 0;
                }
                // Four values leave out force_master, so the shorter overload is called.
                if(gen_param_count == 4&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& translator.Assignable<UnityEngine.Vector2>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)) 
                {
                    float _delayTime = (float)LuaAPI.lua_tonumber(L, 2);
                    UnityEngine.Vector2 _massRadius;translator.Get(L, 3, out _massRadius);
                    float _skillTraceInterval = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.DelaySkillToFriendInRound( _delayTime, _massRadius, _skillTraceInterval );
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is neither 4 nor 5, or a slot has the wrong type, such as a
            // number where the Vector2 should be.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.DelaySkillToFriendInRound!");
        }
        
        /// <summary>
        /// Calls SkillToAllFriend either with an explicit force_master flag or with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillToAllFriend(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Only a real boolean qualifies. ctx:SkillToAllFriend(nil) has a top of 2 but
                // fails this test and the count-1 test as well, ending in the invalid-arguments
                // error.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _force_master = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SkillToAllFriend( _force_master );
                    
                    return 0;
                }
                // A top of 1 means the receiver alone, as in ctx:SkillToAllFriend().
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.SkillToAllFriend(  );
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.SkillToAllFriend!");
        }
        
        /// <summary>
        /// Uses the same dispatch as DelaySkillToFriendInRound but without the leading delay, so
        /// each slot index is one lower: Vector2 in slot 2, interval in slot 3 and the optional
        /// flag in slot 4.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkillToFriendInRound(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) 
                {
                    UnityEngine.Vector2 _massRadius;translator.Get(L, 2, out _massRadius);
                    float _skillTraceInterval = (float)LuaAPI.lua_tonumber(L, 3);
                    bool _force_master = LuaAPI.lua_toboolean(L, 4);
                    
                    gen_to_be_invoked.SkillToFriendInRound( _massRadius, _skillTraceInterval, _force_master );
                    
                    return 0;
                }
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.Vector2>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    UnityEngine.Vector2 _massRadius;translator.Get(L, 2, out _massRadius);
                    float _skillTraceInterval = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.SkillToFriendInRound( _massRadius, _skillTraceInterval );
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither the three-value nor the four-value layout matches the stack.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.SkillToFriendInRound!");
        }
        
        /// <summary>
        /// Passes seven arguments straight to DelayAttackAllTargetInAttackerSection with no count
        /// or type check. The Lua call must follow slots 2 to 8 in order, because a swapped number
        /// and boolean are converted silently rather than rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DelayAttackAllTargetInAttackerSection(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        // A missing or non-numeric delay reads as 0 under lua_tonumber.
			        float _delayTime = (float)LuaAPI.lua_tonumber(L, 2);
			        UnityEngine.Vector3 _toTargetPos;translator.Get(L, 3, out _toTargetPos);
                    bool _compressTargetDistance = LuaAPI.lua_toboolean(L, 4);
                    float _spreadBeforeRatio = (float)LuaAPI.lua_tonumber(L, 5);
                    bool _ignoreNearestTargets = LuaAPI.lua_toboolean(L, 6);
                    float _skillTraceInterval = (float)LuaAPI.lua_tonumber(L, 7);
                    bool _force_master = LuaAPI.lua_toboolean(L, 8);
                    
                    gen_to_be_invoked.DelayAttackAllTargetInAttackerSection( _delayTime, _toTargetPos, _compressTargetDistance, _spreadBeforeRatio, _ignoreNearestTargets, _skillTraceInterval, _force_master );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Undelayed twin of the wrapper above: it takes the same parameters minus delayTime, so
        /// each slot shifts down by one, with the target position in slot 2 and force_master in
        /// slot 7.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AttackAllTargetInAttackerSection(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        UnityEngine.Vector3 _toTargetPos;translator.Get(L, 2, out _toTargetPos);
                    bool _compressTargetDistance = LuaAPI.lua_toboolean(L, 3);
                    float _spreadBeforeRatio = (float)LuaAPI.lua_tonumber(L, 4);
                    bool _ignoreNearestTargets = LuaAPI.lua_toboolean(L, 5);
                    float _skillTraceInterval = (float)LuaAPI.lua_tonumber(L, 6);
                    bool _force_master = LuaAPI.lua_toboolean(L, 7);
                    
                    gen_to_be_invoked.AttackAllTargetInAttackerSection( _toTargetPos, _compressTargetDistance, _spreadBeforeRatio, _ignoreNearestTargets, _skillTraceInterval, _force_master );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Unlike DelaySkillToFriendInRound, this delayed round attack offers no overload choice.
        /// All four arguments are read unconditionally, and force_master is false if omitted.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DelayAttackAllTargetInRound(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        float _delayTime = (float)LuaAPI.lua_tonumber(L, 2);
			        UnityEngine.Vector2 _massRadius;translator.Get(L, 3, out _massRadius);
                    float _skillTraceInterval = (float)LuaAPI.lua_tonumber(L, 4);
                    bool _force_master = LuaAPI.lua_toboolean(L, 5);
                    
                    gen_to_be_invoked.DelayAttackAllTargetInRound( _delayTime, _massRadius, _skillTraceInterval, _force_master );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns to Lua the int that CalcValidBattleEntityInRound computes from a Vector2 radius,
        /// a range value and three inclusion flags.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CalcValidBattleEntityInRound(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        UnityEngine.Vector2 _massRadius;translator.Get(L, 2, out _massRadius);
                    float _ranged = (float)LuaAPI.lua_tonumber(L, 3);
                    bool _isCharcterOnly = LuaAPI.lua_toboolean(L, 4);
                    bool _includeGround = LuaAPI.lua_toboolean(L, 5);
                    bool _includeCaptured = LuaAPI.lua_toboolean(L, 6);
                    
                        // The int is pushed as a Lua integer and is the single result this wrapper
                        // reports.
                        int gen_ret = gen_to_be_invoked.CalcValidBattleEntityInRound( _massRadius, _ranged, _isCharcterOnly, _includeGround, _includeCaptured );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as the round query, but an extra distanceToCenter sits in slot 3, which moves
        /// ranged and the three flags to slots 4 through 7.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CalcValidBattleEntityInAttackerSection(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        UnityEngine.Vector2 _radius;translator.Get(L, 2, out _radius);
                    float _distanceToCenter = (float)LuaAPI.lua_tonumber(L, 3);
                    float _ranged = (float)LuaAPI.lua_tonumber(L, 4);
                    bool _isCharcterOnly = LuaAPI.lua_toboolean(L, 5);
                    bool _includeGround = LuaAPI.lua_toboolean(L, 6);
                    bool _includeCaptured = LuaAPI.lua_toboolean(L, 7);
                    
                        int gen_ret = gen_to_be_invoked.CalcValidBattleEntityInAttackerSection( _radius, _distanceToCenter, _ranged, _isCharcterOnly, _includeGround, _includeCaptured );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls AttackAllEnemy with only the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AttackAllEnemy(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
                    gen_to_be_invoked.AttackAllEnemy(  );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards a Vector2 radius, a z offset and the ignoreStopAttack flag without checks; an
        /// omitted flag reads as false and an omitted offset as 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AttackAllTargetInRound(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        UnityEngine.Vector2 _massRadius;translator.Get(L, 2, out _massRadius);
                    float _to_targetPos_Offset_z = (float)LuaAPI.lua_tonumber(L, 3);
                    bool _ignoreStopAttack = LuaAPI.lua_toboolean(L, 4);
                    
                    gen_to_be_invoked.AttackAllTargetInRound( _massRadius, _to_targetPos_Offset_z, _ignoreStopAttack );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Selects AttackAllTargetInRect with or without ignoreStopAttack. The center must be
        /// assignable to Vector3, and width, height and rotation must all be Lua numbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AttackAllTargetInRect(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
				int gen_param_count = LuaAPI.lua_gettop(L);
            
                // For example, ctx:AttackAllTargetInRect(c, 4, 2, 90, true) gives a top of 6 and
                // matches here.
                if(gen_param_count == 6&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6)) 
                {
                    UnityEngine.Vector3 _center;translator.Get(L, 2, out _center);
                    float _width = (float)LuaAPI.lua_tonumber(L, 3);
                    float _height = (float)LuaAPI.lua_tonumber(L, 4);
                    float _rotation = (float)LuaAPI.lua_tonumber(L, 5);
                    bool _ignoreStopAttack = LuaAPI.lua_toboolean(L, 6);
                    
                    gen_to_be_invoked.AttackAllTargetInRect( _center, _width, _height, _rotation, _ignoreStopAttack );
                    
                    return 0;
                }
                // Without the flag the top is 5, and the shorter overload runs.
                if(gen_param_count == 5&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) 
                {
                    UnityEngine.Vector3 _center;translator.Get(L, 2, out _center);
                    float _width = (float)LuaAPI.lua_tonumber(L, 3);
                    float _height = (float)LuaAPI.lua_tonumber(L, 4);
                    float _rotation = (float)LuaAPI.lua_tonumber(L, 5);
                    
                    gen_to_be_invoked.AttackAllTargetInRect( _center, _width, _height, _rotation );
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other count, or a non-number among width, height and rotation, ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to SkillControllerContext.AttackAllTargetInRect!");
        }
        
        /// <summary>
        /// Forwards a line effect object and two end points to SetLineEffectPosition, with no count
        /// or type check.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetLineEffectPosition(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        // GetObject with typeof(GameObject) converts slot 2. The explicit cast throws
			        // if the result is some other type, and the catch reports that as a Lua error.
			        UnityEngine.GameObject effect = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
			        UnityEngine.Vector3 _fromPosition;translator.Get(L, 3, out _fromPosition);
			        UnityEngine.Vector3 _toPosition;translator.Get(L, 4, out _toPosition);
                    
                    gen_to_be_invoked.SetLineEffectPosition( effect, _fromPosition, _toPosition );
                    
                    
                    return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards two positions, an effect name, a distance-per-meter value and a ray flag to
        /// PlayLineEffectOnce, and returns the GameObject it produces as a single Lua value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayLineEffectOnce(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            
			    
			        UnityEngine.Vector3 _fromPosition;translator.Get(L, 2, out _fromPosition);
			        UnityEngine.Vector3 _toPosistion;translator.Get(L, 3, out _toPosistion);
			        // The effect name comes from slot 4, after the two vectors; the order read
			        // here is the order Lua callers must use.
			        string _effectName = LuaAPI.lua_tostring(L, 4);
                    float _effDistancePerMeter = (float)LuaAPI.lua_tonumber(L, 5);
                    bool _rayToTargetPos = LuaAPI.lua_toboolean(L, 6);
                    
                        UnityEngine.GameObject gen_ret = gen_to_be_invoked.PlayLineEffectOnce( _fromPosition, _toPosistion, _effectName, _effDistancePerMeter, _rayToTargetPos );
                        // Pushed for the caller, so local go = ctx:PlayLineEffectOnce(a, b, name,
                        // 1, false) receives the GameObject.
                        translator.Push(L, gen_ret);
                    
                    
                    return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
		
		
		
		
    }
}
