/*
 * Exposes the UIDataMgr class to Lua scripts through xLua. __Register fills the object metatable
 * with four instance methods and thirty-five property getters. It then fills the class table with
 * a constructor, the static InitXMLData call, the UnderlyingSystemType entry and the static Ins
 * getter. Each callback finds the ObjectTranslator bound to the calling Lua state, reads self from
 * stack slot 1 where there is one, converts any further arguments, calls the matching UIDataMgr
 * member and pushes at most one result. Every callback turns a C# exception into a Lua error that
 * carries the exception text. __Register must have run for a Lua state before Lua code in that
 * state can use any of these names.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and keeps no state of its own. The UIDataMgr instance is always
    /// read from the Lua stack, or reached through the static Ins property, on each call.
    /// </summary>
    public class UIDataMgrWrap 
    {
        /// <summary>
        /// Builds both the per-object and the class-level Lua tables for UIDataMgr. Each Begin call
        /// pre-sizes a table with counts, and the registrations in between must match those counts.
        /// Adding or removing a RegisterFunc line means changing the matching count in the Begin
        /// call as well.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator for this particular Lua state is needed to push the
			// UnderlyingSystemType object and to finish both registrations.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UIDataMgr);
			// The counts are 0 metamethods, 4 methods, 35 getters and 0 setters. They match the
			// four METHOD_IDX lines and the thirty-five GETTER_IDX lines below. With a setter
			// count of zero, none of the properties below can be assigned from Lua through this
			// wrapper.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 35, 0);
			
			// The string is the name Lua code uses, as in obj:RegisterForConfirmUI(t, f). Renaming
			// it breaks every Lua caller even if the C# method keeps its name.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RegisterForConfirmUI", _m_RegisterForConfirmUI);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnregisterForConfirmUI", _m_UnregisterForConfirmUI);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearRegisters", _m_ClearRegisters);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Clean", _m_Clean);
			
			
			// Each getter key must be spelled exactly as Lua scripts read it, for example
			// obj.AcitivityBusiness. Each key is bound to the callback that reads the C# member of
			// the same name.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AcitivityBusiness", _g_get_AcitivityBusiness);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivityDataNew", _g_get_ActivityDataNew);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TrialDataNew", _g_get_TrialDataNew);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ArenaDataNew", _g_get_ArenaDataNew);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BeastData", _g_get_BeastData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HeroDataMgr", _g_get_HeroDataMgr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LingZang", _g_get_LingZang);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SevenDayActive", _g_get_SevenDayActive);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Guide", _g_get_Guide);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Task", _g_get_Task);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ChatData", _g_get_ChatData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DailyMainTaskMgr", _g_get_DailyMainTaskMgr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BankBusiness", _g_get_BankBusiness);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UILadderDataMgr", _g_get_UILadderDataMgr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PrefectSelf", _g_get_PrefectSelf);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UIFriendDataMgr", _g_get_UIFriendDataMgr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UILoadingData", _g_get_UILoadingData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UIGodBless", _g_get_UIGodBless);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UIMasterData", _g_get_UIMasterData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TaskBusinessData", _g_get_TaskBusinessData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BeastBusinessData", _g_get_BeastBusinessData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OpenFunctionData", _g_get_OpenFunctionData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonsterHuntData", _g_get_MonsterHuntData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BagData", _g_get_BagData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EightDayData", _g_get_EightDayData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExpeditionModel", _g_get_ExpeditionModel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MasterTreasureModel", _g_get_MasterTreasureModel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkyMonsterModel", _g_get_SkyMonsterModel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MonsterRideDataMng", _g_get_MonsterRideDataMng);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StoneListManager", _g_get_StoneListManager);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UIChargeData", _g_get_UIChargeData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NameplateDataMng", _g_get_NameplateDataMng);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LuckyWheelMng", _g_get_LuckyWheelMng);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UISevenVSSevenDataMgr", _g_get_UISevenVSSevenDataMgr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TeamData", _g_get_TeamData);
			
			
			// Closes the object registration. The trailing nulls add no extra indexer, base-type
			// or array hooks, so lookups on an instance use only the method and getter tables
			// filled above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The counts are 2 class fields (InitXMLData and UnderlyingSystemType), 1 static
		    // getter (Ins) and 0 static setters. __CreateInstance becomes what runs when Lua calls
		    // the class table itself, as in UIDataMgr().
		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 1, 0);
			// Registered under CLS_IDX, this static call takes no self. Lua calls it as
			// UIDataMgr.InitXMLData(), not with a colon.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InitXMLData", _m_InitXMLData_xlua_st_);
            
			// Lets Lua code get the System.Type of UIDataMgr from the class table, for example to
			// pass it to C# APIs that expect a Type.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UIDataMgr));
            
			
			// Ins is the only static property exposed. It is read-only from Lua because the static
			// setter count is zero.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Ins", _g_get_Ins);
			
			// Must come after every class-level registration above; entries added after this call
			// would fall outside the sized class table.
			Utils.EndClassRegister(type, L, translator);
        }

        
        /// <summary>
        /// The attribute lets the native Lua library call this static method back on ahead-of-time
        /// compiled platforms. The int result is the number of values left on the Lua stack for the
        /// caller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                // Calling the class table passes the table itself as the first value, so
                // UIDataMgr() arrives with a stack top of 1. A call such as UIDataMgr(5) has a top
                // of 2, skips this branch and ends in the invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
					
                    // Uses the parameterless constructor. A fresh instance made this way is
                    // separate from whatever the static Ins property returns.
                    UIDataMgr gen_ret = new UIDataMgr();
                    translator.Push(L, gen_ret);
                    
                    // One value, the new object, is returned to Lua.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Raises a Lua error whose message includes the full exception text. luaL_error
                // does not return normally, so the return only satisfies the int signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is wrong, because a thrown exception already
            // leaves through the catch above.
            return LuaAPI.luaL_error(L, "invalid arguments to UIDataMgr constructor!");
            
        }
        
		
        
		/// <summary>
		/// Called as obj:RegisterForConfirmUI(t, f). Slot 1 holds obj, slot 2 holds t and slot 3
		/// holds f.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RegisterForConfirmUI(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Reads self from slot 1 before entering the try. Calling with a dot and no self puts
            // the first real argument in this slot instead.
            UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
            
		    try {
            
			    // Converts slot 2 to the CloseWndType enum through the translator, which holds the
			    // conversion rules for that type.
			    CloseWndType _type;translator.Get(L, 2, out _type);
				// Wraps the Lua value in slot 3 as a UIDelegate.Dele. Registration then hands that
				// delegate to UIDataMgr, so the Lua function stays referenced for as long as
				// UIDataMgr keeps it.
				UIDelegate.Dele _call = translator.GetDelegate<UIDelegate.Dele>(L, 3);
                
                // What is stored under the given type, and whether a second registration for the
                // same type replaces the first, is decided inside UIDataMgr.RegisterForConfirmUI.
                gen_to_be_invoked.RegisterForConfirmUI( _type, _call );
                
                
                
                // Returns nothing to Lua, so a Lua caller receives no values from this call.
                return 0;
            } catch (System.Exception gen_e) {
                // Any exception from converting the type, converting the delegate or from the call
                // itself ends here as a Lua error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Called as obj:UnregisterForConfirmUI(t) and pairs with RegisterForConfirmUI for the same
        /// CloseWndType value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UnregisterForConfirmUI(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
            
		    try {
            
			    // Only slot 2 is read. Extra Lua arguments are ignored, and a missing one is
			    // handed to translator.Get as is.
			    CloseWndType _type;translator.Get(L, 2, out _type);
                
                // The effect when nothing was registered for this type is decided inside
                // UIDataMgr.UnregisterForConfirmUI.
                gen_to_be_invoked.UnregisterForConfirmUI( _type );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Called as obj:ClearRegisters(). Nothing is read beyond self in slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearRegisters(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
            
		    try {
                
                // Unlike UnregisterForConfirmUI, this call takes no type and covers whatever
                // UIDataMgr.ClearRegisters removes.
                gen_to_be_invoked.ClearRegisters(  );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Called as obj:Clean(). It takes no arguments beyond self and returns no values to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Clean(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
            
		    try {
                
                // The instance stays on the Lua side after this call. What Clean resets is decided
                // inside UIDataMgr.Clean.
                gen_to_be_invoked.Clean(  );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// The static InitXMLData entry. It needs neither self nor a translator, so it touches the
        /// Lua stack only to raise an error on failure.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitXMLData_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
            
                
                // Any Lua arguments passed to this call are ignored.
                UIDataMgr.InitXMLData(  );
                
                
                
                // Returns no values; Lua code sees only success or a raised error.
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Class-level getter behind UIDataMgr.Ins. It pushes the current static value each time it
        /// is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Ins(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                // The translator pushes the object held by UIDataMgr.Ins, so each read reflects
                // that value at the moment of the call.
                translator.Push(L, UIDataMgr.Ins);
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns outside the try so that only the successful path reports one pushed value.
            return 1;
        }
        
        /// <summary>
        /// Instance getter for the AcitivityBusiness key. Like every getter below, it reads self
        /// from slot 1, pushes one member value and returns 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AcitivityBusiness(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                // Unlike in the methods above, the self lookup here sits inside the try, so an
                // exception while reading slot 1 also becomes a Lua error.
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                // The member is read fresh on each access from Lua, so later changes on the C#
                // side show up on the next read.
                translator.Push(L, gen_to_be_invoked.AcitivityBusiness);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Exactly one value is left on the stack for the property read.
            return 1;
        }
        
        /// <summary>
        /// Serves obj.ActivityDataNew in the same read-self, push-member pattern.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ActivityDataNew(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ActivityDataNew);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.TrialDataNew. Lua has no setter for it because the setter count is zero.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TrialDataNew(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TrialDataNew);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.ArenaDataNew, reading the member each time Lua indexes the key.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaDataNew(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ArenaDataNew);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.BeastData. It is separate from the BeastBusinessData getter further down,
        /// which reads a different member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BeastData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BeastData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.HeroDataMgr and pushes whatever object that member holds at the moment of the
        /// read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HeroDataMgr(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.HeroDataMgr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.LingZang, with the key matching the member name exactly as written.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LingZang(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LingZang);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SevenDayActive(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SevenDayActive);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.Guide. Any exception from the member read is reported to Lua with its C#
        /// text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Guide(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Guide);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.Task, which is separate from the TaskBusinessData and DailyMainTaskMgr
        /// getters below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Task(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Task);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.ChatData in the standard getter pattern.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ChatData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ChatData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DailyMainTaskMgr(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DailyMainTaskMgr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.BankBusiness. Slot 1 must hold a UIDataMgr, otherwise the cast throws and the
        /// catch turns it into a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BankBusiness(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BankBusiness);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UILadderDataMgr(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UILadderDataMgr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.PrefectSelf, with the key spelled exactly as registered in __Register.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PrefectSelf(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PrefectSelf);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIFriendDataMgr(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UIFriendDataMgr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.UILoadingData and returns one value per read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UILoadingData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UILoadingData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIGodBless(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UIGodBless);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIMasterData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UIMasterData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.TaskBusinessData, reading a different member from the Task getter above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TaskBusinessData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TaskBusinessData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.BeastBusinessData, which is separate from the BeastData getter above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BeastBusinessData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BeastBusinessData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OpenFunctionData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.OpenFunctionData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MonsterHuntData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MonsterHuntData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.BagData, read fresh from the instance on every access.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BagData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BagData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EightDayData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.EightDayData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.ExpeditionModel in the same pattern as the other model getters that follow.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ExpeditionModel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ExpeditionModel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MasterTreasureModel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MasterTreasureModel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkyMonsterModel(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SkyMonsterModel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.MonsterRideDataMng, with the key matching the member name as written.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MonsterRideDataMng(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MonsterRideDataMng);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StoneListManager(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.StoneListManager);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.UIChargeData and pushes the member value through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIChargeData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UIChargeData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NameplateDataMng(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.NameplateDataMng);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.LuckyWheelMng in the standard read-only getter pattern.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LuckyWheelMng(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LuckyWheelMng);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.UISevenVSSevenDataMgr and pushes the current member value for each read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UISevenVSSevenDataMgr(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.UISevenVSSevenDataMgr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Serves obj.TeamData, the last of the thirty-five getters counted in BeginObjectRegister.
        /// Adding another getter means raising that count along with a new RegisterFunc line.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TeamData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    try {
                UIDataMgr gen_to_be_invoked = (UIDataMgr)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TeamData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns one pushed value, as every getter in this class does.
            return 1;
        }
        
    }
}
