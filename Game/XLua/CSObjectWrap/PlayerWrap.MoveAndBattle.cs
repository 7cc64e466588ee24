/*
 * Bridges Lua calls into methods of Player using xLua's raw C-function convention. Each function
 * reads its arguments off the Lua stack L, converts them to C# types through the ObjectTranslator
 * bound to that state, invokes the Player member, pushes any results and returns how many it
 * pushed. Instance wrappers take the target Player from stack slot 1 and their arguments from slot
 * 2 onward, while the two wrappers suffixed _xlua_st_ call static members and read arguments from
 * slot 1. Every body runs inside try/catch, so a managed exception is reported back to Lua as an
 * error instead of escaping into native code. EndMovie and DoSyncPos choose an overload by
 * counting and type-checking the stack, and raise an "invalid arguments" error when no branch
 * matches.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public partial class PlayerWrap 
    {
        /// <summary>
        /// Wraps the static Player.PrintRoute, so there is no self argument: the point list is slot
        /// 1, the start vector slot 2 and the end vector slot 3. The MonoPInvokeCallback attribute,
        /// repeated on every wrapper, marks the method as a native-to-managed callback of the
        /// lua_CSFunction delegate type, which AOT-compiled runtimes need in order to call it from
        /// native code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PrintRoute_xlua_st_(System.IntPtr L)
        {
            try {
                // The translator is looked up on every call from the state pointer, because these
                // static functions are shared by every Lua state that registers them and each
                // state has its own translator.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                    // The explicit cast throws InvalidCastException if slot 1 holds a C# object of
                    // another type; the catch below turns that into a Lua error rather than
                    // letting it reach native code.
                    System.Collections.Generic.List<ViVector3> _path = (System.Collections.Generic.List<ViVector3>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<ViVector3>));
                    ViVector3 _self;translator.Get(L, 2, out _self);
                    ViVector3 _dest;translator.Get(L, 3, out _dest);
                    
                    Player.PrintRoute( _path, _self, _dest);
                    
                    
                    
                    // Lua reads the return value as the number of results left on the stack, so 0
                    // means a Lua caller receives nothing from this call.
                    return 0;
            } catch (System.Exception e) {
				// The message is "c# exception:" followed by the exception's ToString, which
				// carries the type, message and stack trace; whatever luaL_error gives back is
				// handed straight back as this function's result so the error reaches the Lua
				// caller.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Instance wrapper: slot 1 is the Player the Lua code called the method on (the self of a
        /// colon call) and slot 2 the destination vector.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_REQ_MoveTo(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // FastGetCSObj fetches the C# object behind slot 1; the cast throws if it is not a
                // Player, and a null result makes the method call below throw
                // NullReferenceException, both ending as a Lua error.
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // The out overload of translator.Get converts slot 2 into a ViVector3 before
                    // the call, so a conversion failure surfaces as an exception before REQ_MoveTo
                    // runs.
                    ViVector3 _destPos;translator.Get(L, 2, out _destPos);
                    
                    gen_to_be_invoked.REQ_MoveTo( _destPos);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// IsEnableWear takes both dictionaries by ref, so it may replace either one. Lua cannot
        /// observe writes to ref parameters, so the wrapper pushes the final values of both after
        /// the boolean, and a Lua caller writes something like local ok, a, b =
        /// player:IsEnableWear(a, b) to pick them up.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsEnableWear(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // Slots 2 and 3 are converted with GetObject and an explicit cast; an object
                    // of the wrong dictionary type throws InvalidCastException here, before
                    // IsEnableWear runs.
                    System.Collections.Generic.Dictionary<EquipSlotType, ReceiveDataItemProperty> _pro = (System.Collections.Generic.Dictionary<EquipSlotType, ReceiveDataItemProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<EquipSlotType, ReceiveDataItemProperty>));
                    System.Collections.Generic.Dictionary<EquipSlotType, System.Collections.Generic.List<ReceiveDataItemProperty>> _rePro = (System.Collections.Generic.Dictionary<EquipSlotType, System.Collections.Generic.List<ReceiveDataItemProperty>>)translator.GetObject(L, 3, typeof(System.Collections.Generic.Dictionary<EquipSlotType, System.Collections.Generic.List<ReceiveDataItemProperty>>));
                    
                    
                        var gen_ret = gen_to_be_invoked.IsEnableWear( ref _pro, ref _rePro);
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    // Push order fixes the result positions: the boolean is result 1, the possibly
                    // replaced _pro result 2 and _rePro result 3.
                    translator.Push(L, _pro);
                        
                    translator.Push(L, _rePro);
                        
                    
                    
                    // This count must match the three values pushed above; Lua takes exactly this
                    // many values from the top of the stack as results.
                    return 3;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        
        /// <summary>
        /// EndMovie has a parameterless form and a form taking a uint, both exposed under one Lua
        /// name, so the wrapper dispatches on stack height. lua_gettop counts self as well:
        /// player:EndMovie() gives 1 and player:EndMovie(5) gives 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EndMovie(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1) 
                {
                    gen_to_be_invoked.EndMovie(  );
                    
                    return 0;
                }
                // Besides the count, slot 2 must really be a Lua number; a string such as "5"
                // matches neither branch and falls through to the error below.
                if(gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    // The number is narrowed to uint before the call, so the play id the method
                    // receives is always unsigned.
                    uint _playid = LuaAPI.xlua_touint(L, 2);
                    gen_to_be_invoked.EndMovie( _playid );
                    
                    return 0;
                }
                
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
            
            // Reached only when no branch returned and nothing threw, for example with three
            // arguments or a non-number second argument.
            return LuaAPI.luaL_error(L, "invalid arguments to Player.EndMovie!");
        }
        
        /// <summary>
        /// Takes nothing beyond self; as in the other wrappers without a count check, extra Lua
        /// arguments are simply ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EndCaveEnterMovie(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                gen_to_be_invoked.EndCaveEnterMovie(  );
                
                
                
                return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 is the destination vector and slot 3 the path length.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_REQ_Dash(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    ViVector3 _destPos;translator.Get(L, 2, out _destPos);
                    // lua_tonumber yields a double that is narrowed to float, so 12.5 passes
                    // through exactly while a value such as 0.1 is rounded to the nearest float;
                    // under standard Lua rules a value that cannot be converted to a number reads
                    // as 0.
                    float _pathLen = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.REQ_Dash( _destPos, _pathLen);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Forwards a 64-bit tick from slot 2 to OnRoomPing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnRoomPing(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // lua_toint64 reads the tick as a 64-bit integer instead of going through
                    // lua_tonumber's double, so large tick values are not squeezed through
                    // floating point on this side.
                    long _tick = LuaAPI.lua_toint64(L, 2);
                    
                    gen_to_be_invoked.OnRoomPing( _tick);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Four slots follow self: the mission id as a uint, the reward list, and a single
        /// RewardProperty read through the out overload of translator.Get.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSweepMission(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    uint _missionID = LuaAPI.xlua_touint(L, 2);
                    // A Lua value that is not a List<RewardProperty> C# object makes this cast
                    // throw, which the catch reports as a Lua error before OnSweepMission is
                    // called.
                    System.Collections.Generic.List<RewardProperty> _rewards = (System.Collections.Generic.List<RewardProperty>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<RewardProperty>));
                    RewardProperty _firstReward;translator.Get(L, 4, out _firstReward);
                    
                    gen_to_be_invoked.OnSweepMission( _missionID, _rewards, _firstReward);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Converts slot 2 into a FinishSpaceResult through the translator and passes it on; no
        /// result is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnClearSpace(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    FinishSpaceResult _res;translator.Get(L, 2, out _res);
                    
                    gen_to_be_invoked.OnClearSpace( _res);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Same shape as the OnClearSpace wrapper, but slot 2 must convert to an
        /// ExpeditionFinishSpaceResult.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnExpeditionClearSpace(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    ExpeditionFinishSpaceResult _res;translator.Get(L, 2, out _res);
                    
                    gen_to_be_invoked.OnExpeditionClearSpace( _res);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Returns one value: translator.Push chooses the Lua representation of the result from its
        /// runtime type, so Lua receives whatever form the translator maps that type to.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetChallengeSellteMode(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // The index is read as a plain int from slot 2 and passed unchanged.
                    int _index = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetChallengeSellteMode( _index);
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Calls PingStat on the Player in slot 1 with no arguments and returns no results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PingStat(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                gen_to_be_invoked.PingStat(  );
                
                
                
                return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 is read as an int scale and passed unchanged to TimeScale; nothing is returned to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TimeScale(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    int _scale = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.TimeScale( _scale);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 is read as an unsigned id and forwarded to MoveToNPC.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_MoveToNPC(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    uint _id = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.MoveToNPC( _id);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Returns one result: the value is pushed with lua_pushnumber, so Lua gets a plain number
        /// rather than a wrapped object; in Lua 5.3 and later a whole value such as 3 arrives as
        /// the float 3.0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSwitchPetCDTime(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                    var gen_ret = gen_to_be_invoked.GetSwitchPetCDTime(  );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Static AddBuff; the _xlua_st_ suffix keeps its wrapper name apart from the instance
        /// wrapper _m_AddBuff further down. No translator is fetched because every argument is a
        /// primitive read directly from the stack and the result is a plain boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddBuff_xlua_st_(System.IntPtr L)
        {
            try {
            
            
                    // Arguments start at slot 1 because a static call has no self: type, object
                    // type and id are ints, then caster and target ids follow.
                    int _type = LuaAPI.xlua_tointeger(L, 1);
                    int _objectType = LuaAPI.xlua_tointeger(L, 2);
                    int _id = LuaAPI.xlua_tointeger(L, 3);
                    // Caster and target ids are read as unsigned 64-bit integers, matching the
                    // ulong parameters of Player.AddBuff.
                    ulong _casterId = LuaAPI.lua_touint64(L, 4);
                    ulong _targetId = LuaAPI.lua_touint64(L, 5);
                    
                        var gen_ret = Player.AddBuff( _type, _objectType, _id, _casterId, _targetId);
                        // The boolean result is pushed as a Lua boolean, giving the caller exactly
                        // one return value.
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Calls StartBattleProperty on the Player in slot 1; takes no arguments and returns
        /// nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartBattleProperty(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                gen_to_be_invoked.StartBattleProperty(  );
                
                
                
                return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Instance AddBuff: slot 2 is an int item type and slot 3 an unsigned id, and nothing is
        /// returned, unlike the static form above, which returns a boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddBuff(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    int _itemType = LuaAPI.xlua_tointeger(L, 2);
                    uint _id = LuaAPI.xlua_touint(L, 3);
                    
                    gen_to_be_invoked.AddBuff( _itemType, _id);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Returns one value through translator.Push, like GetChallengeSellteMode, but takes its
        /// index as a byte.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetArnaneChallengeSellteMode(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // The double from lua_tonumber is truncated toward zero when cast to byte, so
                    // 2.9 becomes index 2; only 0 to 255 fit in a byte.
                    byte _index = (byte)LuaAPI.lua_tonumber(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetArnaneChallengeSellteMode( _index);
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Returns one value through translator.Push, chosen by a boolean flag in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetGrabChallengeSellteMode(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // lua_toboolean follows Lua truthiness: only nil and false read as false, so
                    // passing 0 or an empty string gives true, and omitting the argument gives
                    // false.
                    bool _selfGrab = LuaAPI.lua_toboolean(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetGrabChallengeSellteMode( _selfGrab);
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;byte&gt; C# object; the list is passed to OnSpaceLoot as is
        /// and nothing is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSpaceLoot(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<byte> _slots = (System.Collections.Generic.List<byte>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<byte>));
                    
                    gen_to_be_invoked.OnSpaceLoot( _slots);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;ChatProperty&gt; C# object; the cast throws for any other C#
        /// type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnChat(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<ChatProperty> _cps = (System.Collections.Generic.List<ChatProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<ChatProperty>));
                    
                    gen_to_be_invoked.OnChat( _cps);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Calls OnLeaveSpace on the Player in slot 1 with no arguments.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnLeaveSpace(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                gen_to_be_invoked.OnLeaveSpace(  );
                
                
                
                return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 is an unsigned column id and slot 3 a List&lt;SpaceNpcProperty&gt;; both are
        /// converted before the call, so a bad list type aborts before the method runs.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnResponePlayerFightNextEnemies(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    uint _columnID = LuaAPI.xlua_touint(L, 2);
                    System.Collections.Generic.List<SpaceNpcProperty> _npcs = (System.Collections.Generic.List<SpaceNpcProperty>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<SpaceNpcProperty>));
                    
                    gen_to_be_invoked.OnResponePlayerFightNextEnemies( _columnID, _npcs);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Reads only an unsigned column id from slot 2 and forwards it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnResponePlayerAcquireHang(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    uint _columnID = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.OnResponePlayerAcquireHang( _columnID);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;NoticeInfo&gt; C# object, passed unchanged to OnGlobalNotice.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnGlobalNotice(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<NoticeInfo> _infos = (System.Collections.Generic.List<NoticeInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<NoticeInfo>));
                    
                    gen_to_be_invoked.OnGlobalNotice( _infos);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Four slots follow self: a short type, an int id, an int count and a RewardProperty
        /// converted by the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnRewardResult(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // The int is cast to short, which in the default unchecked context keeps its
                    // low 16 bits, so 40000 arrives as -25536 while values from -32768 to 32767
                    // pass unchanged.
                    short _intType = (short)LuaAPI.xlua_tointeger(L, 2);
                    int _id = LuaAPI.xlua_tointeger(L, 3);
                    int _num = LuaAPI.xlua_tointeger(L, 4);
                    RewardProperty _rewardData;translator.Get(L, 5, out _rewardData);
                    
                    gen_to_be_invoked.OnRewardResult( _intType, _id, _num, _rewardData);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Calls OnBuyActiveShop on the Player in slot 1 with no arguments.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnBuyActiveShop(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                gen_to_be_invoked.OnBuyActiveShop(  );
                
                
                
                return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 is read as an unsigned value and forwarded to OnCheckBattle.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnCheckBattle(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    uint _battlePower = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.OnCheckBattle( _battlePower);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Returns one value: the result of GetCharacter is pushed through the translator, which
        /// decides its Lua form from its runtime type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCharacter(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                    var gen_ret = gen_to_be_invoked.GetCharacter(  );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;PlayerSpaceProperty&gt; C# object, passed unchanged to
        /// OnCreatePlayerInSpace.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnCreatePlayerInSpace(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<PlayerSpaceProperty> _obj = (System.Collections.Generic.List<PlayerSpaceProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<PlayerSpaceProperty>));
                    
                    gen_to_be_invoked.OnCreatePlayerInSpace( _obj);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;ulong&gt; C# object, passed unchanged to
        /// OnDeletePlayerInSpace.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDeletePlayerInSpace(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<ulong> _obj = (System.Collections.Generic.List<ulong>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<ulong>));
                    
                    gen_to_be_invoked.OnDeletePlayerInSpace( _obj);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;SyncPosInfo&gt; C# object, passed unchanged to OnSyncPos.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSyncPos(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<SyncPosInfo> _infos = (System.Collections.Generic.List<SyncPosInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<SyncPosInfo>));
                    
                    gen_to_be_invoked.OnSyncPos( _infos);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// DoSyncPos is reachable from Lua with or without its final useSpeed flag, so the wrapper
        /// dispatches on stack height plus per-slot type checks. Counting self, a call with all six
        /// arguments gives a height of 7, and one that leaves out the flag gives 6.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoSyncPos(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The seven-slot form is tested first. Slots 2 and 3 accept either a Lua number or
                // an xLua 64-bit integer value, slots 4 and 5 must be convertible to ViVector3,
                // slot 6 must be a number and slot 7 a real boolean; a nil flag fails this test
                // and falls through to the error below.
                if(gen_param_count == 7&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) || LuaAPI.lua_isint64(L, 2))&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) || LuaAPI.lua_isuint64(L, 3))&& translator.Assignable<ViVector3>(L, 4)&& translator.Assignable<ViVector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 7)) 
                {
                    long _tick = LuaAPI.lua_toint64(L, 2);
                    ulong _masterId = LuaAPI.lua_touint64(L, 3);
                    ViVector3 _pos;translator.Get(L, 4, out _pos);
                    ViVector3 _forward;translator.Get(L, 5, out _forward);
                    int _command = LuaAPI.xlua_tointeger(L, 6);
                    bool _useSpeed = LuaAPI.lua_toboolean(L, 7);
                    
                    gen_to_be_invoked.DoSyncPos( _tick, _masterId, _pos, _forward, _command, _useSpeed);
                    
                    
                    
                    return 0;
                }
                // The six-slot form applies the same checks to slots 2 to 6. For example,
                // player:DoSyncPos(tick, id, pos, fwd, 3) has height 6, lands here and calls
                // DoSyncPos with useSpeed false.
                if(gen_param_count == 6&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) || LuaAPI.lua_isint64(L, 2))&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) || LuaAPI.lua_isuint64(L, 3))&& translator.Assignable<ViVector3>(L, 4)&& translator.Assignable<ViVector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)) 
                {
                    long _tick = LuaAPI.lua_toint64(L, 2);
                    ulong _masterId = LuaAPI.lua_touint64(L, 3);
                    ViVector3 _pos;translator.Get(L, 4, out _pos);
                    ViVector3 _forward;translator.Get(L, 5, out _forward);
                    int _command = LuaAPI.xlua_tointeger(L, 6);
                    
                    // The literal false supplies the flag that the shorter Lua call left out.
                    gen_to_be_invoked.DoSyncPos( _tick, _masterId, _pos, _forward, _command, false);
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
            
            // Reached when neither form matched and nothing threw, for example with five arguments
            // or a table in place of a vector.
            return LuaAPI.luaL_error(L, "invalid arguments to Player.DoSyncPos!");
        }
        
        /// <summary>
        /// Calls OnTrialRewardRes on the Player in slot 1 with no arguments.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnTrialRewardRes(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                
                gen_to_be_invoked.OnTrialRewardRes(  );
                
                
                
                return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 is a single AckPvpTargetProperty converted through translator.Get, and slot 3 a
        /// List&lt;AckPvpTargetProperty&gt; taken through GetObject and a cast.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSelectPvpTargets(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    AckPvpTargetProperty _firstPvpTarget;translator.Get(L, 2, out _firstPvpTarget);
                    System.Collections.Generic.List<AckPvpTargetProperty> _targetInfoList = (System.Collections.Generic.List<AckPvpTargetProperty>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<AckPvpTargetProperty>));
                    
                    gen_to_be_invoked.OnSelectPvpTargets( _firstPvpTarget, _targetInfoList);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;GlobalPVPReportProperty&gt; C# object, passed unchanged to
        /// OnArenaLog.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnArenaLog(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<GlobalPVPReportProperty> _property = (System.Collections.Generic.List<GlobalPVPReportProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<GlobalPVPReportProperty>));
                    
                    gen_to_be_invoked.OnArenaLog( _property);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 is read as an unsigned level and forwarded to OnLevelUp; nothing is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnLevelUp(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    uint _level = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.OnLevelUp( _level);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;uint&gt; C# object, passed unchanged to OnActivateBlood.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnActivateBlood(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<uint> _bloods = (System.Collections.Generic.List<uint>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<uint>));
                    
                    gen_to_be_invoked.OnActivateBlood( _bloods);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Reads a single signed-byte type from slot 2 and forwards it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnAllLoadFinish(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    // The int is cast to sbyte, which in the default unchecked context keeps its
                    // low 8 bits, so 200 arrives as -56 while -128 to 127 pass unchanged.
                    sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.OnAllLoadFinish( _type);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
        
        /// <summary>
        /// Slot 2 must hold a List&lt;FireSkillStruct&gt; C# object, passed unchanged to
        /// OnFireSkill.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnFireSkill(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
                    System.Collections.Generic.List<FireSkillStruct> _skills = (System.Collections.Generic.List<FireSkillStruct>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<FireSkillStruct>));
                    
                    gen_to_be_invoked.OnFireSkill( _skills);
                    
                    
                    
                    return 0;
            } catch (System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
        }
    }
}
