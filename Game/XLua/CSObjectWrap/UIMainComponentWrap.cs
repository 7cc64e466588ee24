/*
 * Lets Lua scripts call, read and write members of UIMainComponent through xLua. __Register fills
 * an instance table of methods, getters and setters and a class table of static getters, static
 * setters and a constructor, each entry pointing at one of the static callbacks below. Every
 * callback looks up the ObjectTranslator for the calling Lua state and reads its arguments from
 * the Lua stack: an instance member finds its target at index 1 and its arguments from index 2,
 * while a static member reads from index 1. It then calls or reads the C# member, pushes any
 * result and returns how many values it pushed. Any C# exception is turned into a Lua error
 * instead of leaving the callback. __Register has to run against a state before Lua code in that
 * state can reach any of these members.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap {
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds no fields, so everything a call needs comes from the Lua stack and from the translator
    /// tied to that state; the one instance member is the empty constructor.
    /// </summary>
    public class UIMainComponentWrap 
    {
        /// <summary>
        /// With no fields there is nothing to set up; registration and all the callbacks are static
        /// and work without an instance of this wrapper.
        /// </summary>
        public UIMainComponentWrap()
        {
        }

        /// <summary>
        /// Registers in two phases. Object registration covers members reached through an instance:
        /// methods, getters and setters. Class registration covers the constructor and the static
        /// fields. Each Begin call is closed by its End call before the next Begin starts, and
        /// every RegisterFunc for a phase sits between that pair, so new members have to go inside
        /// the matching block.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up by L, so the registration goes into the same state that
			// asked for it; a second Lua state needs its own __Register call.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The trailing counts match the registrations that follow, checked by counting: 0
			// metamethods, 66 RegisterFunc calls into METHOD_IDX, 17 into GETTER_IDX and 11 into
			// SETTER_IDX. Keep them in step when a member is added or removed below.
			Utils.BeginObjectRegister(typeof(UIMainComponent), L, translator, 0, 66, 17, 11, -1);
			
			// Each string is the key Lua code uses with a colon call, for example
			// comp:UpdateResource(). The key is what Lua sees, and the callback decides what
			// actually runs, as the DelayedCall entries further down show.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateResource", _m_UpdateResource);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SceneClick", _m_SceneClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowPopup", _m_ShowPopup);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetReturnTeamActive", _m_SetReturnTeamActive);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetReturnTeamDeactive", _m_SetReturnTeamDeactive);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Hide", _m_Hide);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddReference", _m_AddReference);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEventListener", _m_AddEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCiDengReward", _m_SetCiDengReward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshLessMoreButtonGroup", _m_RefreshLessMoreButtonGroup);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetQuanMingChongJiRedPoint", _m_SetQuanMingChongJiRedPoint);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveEventListener", _m_RemoveEventListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "updateTipView", _m_updateTipView);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowTreasureMapInfo", _m_ShowTreasureMapInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideTreasureMapInfo", _m_HideTreasureMapInfo);
			// Names with a leading underscore are registered with that exact spelling, so Lua has
			// to write comp:_LingQiBtnOnClick(go) with the underscore included.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_LingQiBtnOnClick", _m__LingQiBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_BloodBtnOnClick", _m__BloodBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_ActivityBtnOnClick", _m__ActivityBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_CompeleteBtnOnClick", _m__CompeleteBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_TasksBtnOnClick", _m__TasksBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_TrumpWndBtnOnClick", _m__TrumpWndBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_TransBtnOnClick", _m__TransBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRechargeBtnState", _m_SetRechargeBtnState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenEightDay", _m_OpenEightDay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_JiuGuanBtnOnClick", _m__JiuGuanBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_HeroBtnOnClick", _m__HeroBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_LingShouBtnOnClick", _m__LingShouBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_SwitchBtnOnClick", _m__SwitchBtnOnClick);
			// _OpenWnd and OpenWnd are separate entries. The first converts its argument with
			// xlua_tointeger to an int, and the second uses the translator to convert it to
			// WndModuleDefine.WNDMODULE, so the name Lua picks decides how the argument is read.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_OpenWnd", _m__OpenWnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_MenuBtnOnClick", _m__MenuBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenPage", _m_OpenPage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CloseSubMenus", _m_CloseSubMenus);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAtlasByType", _m_GetAtlasByType);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartJueDou", _m_StartJueDou);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndJueDou", _m_EndJueDou);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HadNewJueDouTip", _m_HadNewJueDouTip);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HadNewMesTip", _m_HadNewMesTip);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancleApply", _m_CancleApply);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnReceiveFriendApply", _m_OnReceiveFriendApply);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnReceiveSkyMonsterInviteApply", _m_OnReceiveSkyMonsterInviteApply);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClosedDuelTipUi", _m_ClosedDuelTipUi);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenOtherPlayerInfo", _m_OpenOtherPlayerInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenUIFormation", _m_OpenUIFormation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenUITask", _m_OpenUITask);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenUIShop", _m_OpenUIShop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenUIInteraction", _m_OpenUIInteraction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenUILingZang", _m_OpenUILingZang);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenUIMasterShow", _m_OpenUIMasterShow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenUIBag", _m_OpenUIBag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenWnd", _m_OpenWnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DestroyDuelFlag", _m_DestroyDuelFlag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayTween", _m_PlayTween);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayTweenFinish", _m_PlayTweenFinish);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetTweenPosition", _m_ResetTweenPosition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetToBeginning", _m_ResetToBeginning);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkyMonsterTipsBtnOnClick", _m_SkyMonsterTipsBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkyMonsterJoinTeamOnClick", _m_SkyMonsterJoinTeamOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_TeamBattleBtnOnClick", _m__TeamBattleBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "_SkyMonsterBtnOnClick", _m__SkyMonsterBtnOnClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkyMonsterBtnActive", _m_SkyMonsterBtnActive);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideExpansionPackBtn", _m_HideExpansionPackBtn);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowBeiBaoRedPoint", _m_ShowBeiBaoRedPoint);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetTeamInviteBtn", _m_SetTeamInviteBtn);
			// DelayedCall and CancelDelayedCall do not call members of UIMainComponent. Their
			// callbacks pass the component as the first argument to static methods on
			// LuaInterfaceExtension, and registering them here lets Lua use colon syntax on a
			// component to reach them.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelayedCall", _m_DelayedCall);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelDelayedCall", _m_CancelDelayedCall);
			// Getters are read as fields, not called: Lua writes comp.GetHeroButtonPostion and not
			// comp:GetHeroButtonPostion(), even though the name starts with Get. The six *Postion
			// getters have no setter entry, so Lua can only read them.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GetHeroButtonPostion", _g_get_GetHeroButtonPostion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GetMapPostion", _g_get_GetMapPostion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GetZhaoHuanPostion", _g_get_GetZhaoHuanPostion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GetJuQingPostion", _g_get_GetJuQingPostion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GetLiLianPostion", _g_get_GetLiLianPostion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GetWeaponPostion", _g_get_GetWeaponPostion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MenuManager", _g_get_MenuManager);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GroupScript", _g_get_GroupScript);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_pLblGold", _g_get_m_pLblGold);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_pLblDiamond", _g_get_m_pLblDiamond);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_pLblPower", _g_get_m_pLblPower);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_pLblPowerMax", _g_get_m_pLblPowerMax);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_pLblZhanli", _g_get_m_pLblZhanli);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TaskScript", _g_get_TaskScript);
            // The id, isleft and vv getters push through three different paths: an integer push, a
            // boolean push and the translator's Vector3 push. The Lua type a script gets back
            // follows that choice.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "id", _g_get_id);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isleft", _g_get_isleft);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "vv", _g_get_vv);
            
			// The 11 setters cover every getter except the six *Postion entries. An instance
			// setter takes the target at index 1 and the new value at index 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MenuManager", _s_set_MenuManager);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GroupScript", _s_set_GroupScript);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_pLblGold", _s_set_m_pLblGold);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_pLblDiamond", _s_set_m_pLblDiamond);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_pLblPower", _s_set_m_pLblPower);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_pLblPowerMax", _s_set_m_pLblPowerMax);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_pLblZhanli", _s_set_m_pLblZhanli);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TaskScript", _s_set_TaskScript);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "id", _s_set_id);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isleft", _s_set_isleft);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "vv", _s_set_vv);
            
			// Closes object registration. No custom indexer or base-type handlers are passed in,
			// so instance access goes through the method, getter and setter tables filled above.
			Utils.EndObjectRegister(typeof(UIMainComponent), L, translator, null, null, null, null, null);

			// Starts class registration with __CreateInstance as the handler for calling the
			// class. The counts 1, 5 and 5 match the one class field (UnderlyingSystemType) and
			// the five static getters and five static setters registered next.
			Utils.BeginClassRegister(typeof(UIMainComponent), L, __CreateInstance, 1, 5, 5);
			// Puts the System.Type of UIMainComponent on the class table under
			// UnderlyingSystemType, so Lua can hand the type object to C# APIs that expect a Type.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UIMainComponent));
			
			// Static fields are read on the class, for example UIMainComponent.animatorTime, not
			// on an instance. Because they are static, one value is shared by every
			// UIMainComponent in the process.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "animator", _g_get_animator);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "animatorTime", _g_get_animatorTime);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "canMainTweenPlay", _g_get_canMainTweenPlay);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "isTweenPlaying", _g_get_isTweenPlaying);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "displayTweenPlay", _g_get_displayTweenPlay);
            
			// Static setters read the new value from index 1, unlike the instance setters, which
			// read it from index 2 after the target object.
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "animator", _s_set_animator);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "animatorTime", _s_set_animatorTime);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "canMainTweenPlay", _s_set_canMainTweenPlay);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "isTweenPlaying", _s_set_isTweenPlaying);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "displayTweenPlay", _s_set_displayTweenPlay);
            
			// Closes class registration. Only after this point does the class table carry the
			// constructor and the static members registered above.
			Utils.EndClassRegister(typeof(UIMainComponent), L, translator);
        }

        /// <summary>
        /// MonoPInvokeCallback marks the method as one native code will call. AOT builds such as
        /// IL2CPP need this to produce an entry point for a static method that is handed to Lua as
        /// a C function pointer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // The translator is resolved before the try, because the push below needs it once
            // construction succeeds.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // Calling the class table passes the table itself as the first argument, so a
                // stack top of 1 means Lua passed no constructor arguments. UIMainComponent()
                // gives a top of 1 and builds an object, while UIMainComponent(5) gives 2 and
                // falls through to the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    // Only the parameterless C# constructor is reachable from Lua; no overload
                    // takes arguments from the stack.
                    UIMainComponent gen_ret = new UIMainComponent();
                    // The translator wraps the new C# object for Lua, and returning 1 tells Lua
                    // that one value, the new instance, is on the stack.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // An exception thrown by the constructor becomes a Lua error whose message starts
                // with "c# exception:" followed by the exception's ToString text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any argument count other than none, since only the top-of-1 case returns
            // early.
            return LuaAPI.luaL_error(L, "invalid arguments to UIMainComponent constructor!");
        }
        
        
        /// <summary>
        /// Wrapper for a void method with no parameters. It reads only the receiver at index 1,
        /// ignores any extra Lua arguments and returns 0 because it pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateResource(RealStatePtr L)
        {
		    // The translator is found again on every call rather than kept in a field, so the same
		    // callback works for whichever Lua state calls it.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Index 1 is the receiver of a colon call. FastGetCSObj returns the C# object behind
            // it, and the cast needs that object to be a UIMainComponent. A dot call without the
            // receiver, such as comp.UpdateResource(), leaves index 1 empty.
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.UpdateResource(  );
                
            } catch(Exception gen_e) {
                // luaL_error raises a Lua error instead of letting the exception cross into native
                // Lua code. The caller sees "c# exception:" plus the exception text and can catch
                // it with pcall.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Zero results: a void call leaves nothing for Lua, so comp:UpdateResource() evaluates
            // to no values.
            return 0;
        }
        
        /// <summary>
        /// One of the two method wrappers here that return a value. The bool from SceneClick
        /// becomes a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SceneClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    bool gen_ret = gen_to_be_invoked.SceneClick(  );
                    // lua_pushboolean turns C# true and false into Lua true and false, so a Lua if
                    // on the result behaves like the C# condition.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                // Returns 1 from inside the try because a result was pushed; the catch returns
                // before this count is reached.
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper. Only index 1 is read, so comp:ShowPopup(anything) behaves
        /// exactly like comp:ShowPopup().
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowPopup(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.ShowPopup(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper with the same receiver lookup and error path as
        /// UpdateResource.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Show(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.Show(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// SetReturnTeamActive and SetReturnTeamDeactive are separate entries with no argument, not
        /// one method taking a flag; Lua picks the state by picking the name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetReturnTeamActive(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.SetReturnTeamActive(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; any argument after the receiver is ignored rather than
        /// passed on.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetReturnTeamDeactive(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.SetReturnTeamDeactive(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; it returns 0, so local x = comp:Hide() leaves x nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Hide(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.Hide(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; an exception from AddReference comes back to Lua as a "c#
        /// exception:" error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddReference(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.AddReference(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// AddEventListener and RemoveEventListener are registered as two separate parameterless
        /// calls. This wrapper passes nothing from Lua, so it cannot choose which listeners are
        /// added.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddEventListener(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.AddEventListener(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper for SetCiDengReward; nothing from the Lua side reaches the
        /// method apart from the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetCiDengReward(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.SetCiDengReward(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper for RefreshLessMoreButtonGroup; any data it needs has to come
        /// from the component itself, since no arguments are forwarded.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshLessMoreButtonGroup(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.RefreshLessMoreButtonGroup(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; it forwards no flag, so Lua cannot switch anything on or off
        /// through this entry.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetQuanMingChongJiRedPoint(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.SetQuanMingChongJiRedPoint(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper that pairs by name with AddEventListener above; each is a
        /// separate Lua call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveEventListener(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.RemoveEventListener(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Registered with the lowercase name updateTipView, matching the C# method, so Lua has to
        /// use that exact casing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_updateTipView(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.updateTipView(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Takes one argument after the receiver and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowTreasureMapInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // translator.Get with an out parameter converts index 2 to TreasureProperty.
                    // This is the same out-style read used for MesTipType, WNDMODULE and Vector3
                    // in this file, rather than GetObject with a cast.
                    TreasureProperty gen_param_0;translator.Get(L, 2, out gen_param_0);
                    
                    gen_to_be_invoked.ShowTreasureMapInfo( gen_param_0 );
                
                // Returns 0 from inside the try; the method's effect is only on the C# side.
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper, registered as a separate entry from ShowTreasureMapInfo,
        /// which takes an argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HideTreasureMapInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.HideTreasureMapInfo(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Button-click wrappers like this one take a GameObject at index 2 and return nothing; a
        /// Lua call looks like comp:_LingQiBtnOnClick(go).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__LingQiBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // GetObject converts index 2 to the requested type, and the cast needs the
                    // result to be a GameObject. A wrong Lua value fails here and is reported
                    // through the catch.
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._LingQiBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as _LingQiBtnOnClick: receiver at index 1, GameObject at index 2, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__BloodBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // Only index 2 is read as the argument; further Lua values are ignored.
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._BloodBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Receiver at index 1, GameObject at index 2; a failed conversion or an exception from the
        /// handler becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__ActivityBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._ActivityBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The Lua name keeps the spelling _CompeleteBtnOnClick, so scripts must match it exactly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__CompeleteBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._CompeleteBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper: one argument after the receiver, zero results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__TasksBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._TasksBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper; the GameObject is passed on as given, so the C# handler
        /// receives whatever object Lua supplied.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__TrumpWndBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._TrumpWndBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper with the same argument index and zero-result return as the
        /// other click handlers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__TransBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._TransBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper; it forwards no state value, so the method works only from
        /// the component's own data.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetRechargeBtnState(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.SetRechargeBtnState(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; returns 0 even when the C# call succeeds.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenEightDay(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenEightDay(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GameObject handler wrapper: index 2 is converted and passed, nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__JiuGuanBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._JiuGuanBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper; Lua has to supply the GameObject itself, since nothing here
        /// looks one up.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__HeroBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._HeroBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper with the same conversion at index 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__LingShouBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._LingShouBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper; a call without the argument still reaches the conversion at
        /// index 2 and is handled by the same error path if it fails.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__SwitchBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._SwitchBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Integer variant of the window-opening entry; compare OpenWnd below, which reads an enum.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__OpenWnd(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // xlua_tointeger reads index 2 as a Lua integer for the int parameter, so
                    // comp:_OpenWnd(3) passes 3.
                    int gen_param_0 = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked._OpenWnd( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper for the menu button entry.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__MenuBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._MenuBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper; OpenPage takes no page argument from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenPage(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenPage(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; CloseSubMenus gets nothing from Lua beyond the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CloseSubMenus(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.CloseSubMenus(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The second value-returning method: it reads one integer and returns one object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAtlasByType(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // The integer at index 2 is the only input to the lookup, so
                    // comp:GetAtlasByType(2) passes 2.
                    int gen_param_0 = LuaAPI.xlua_tointeger(L, 2);
                    
                    UIAtlas gen_ret = gen_to_be_invoked.GetAtlasByType( gen_param_0 );
                    // The UIAtlas goes through the translator, so Lua gets a handle to the C#
                    // object and not a copy of its data.
                    translator.Push(L, gen_ret);
                
                // One result on the stack, so local atlas = comp:GetAtlasByType(n) receives it.
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper; StartJueDou and EndJueDou are separate calls with no
        /// arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartJueDou(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.StartJueDou(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper matching StartJueDou by name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndJueDou(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.EndJueDou(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; nothing in it reads or returns a tip value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HadNewJueDouTip(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.HadNewJueDouTip(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reads one reference-typed argument after the receiver and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HadNewMesTip(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // Index 2 is converted by GetObject and cast to TipMessageData; a value of
                    // another type fails the cast inside the try and becomes a Lua error.
                    TipMessageData gen_param_0 = (TipMessageData)translator.GetObject(L, 2, typeof(TipMessageData));
                    
                    gen_to_be_invoked.HadNewMesTip( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes two arguments after the receiver: a MesTipType at index 2 and a 64-bit number at
        /// index 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CancleApply(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // The MesTipType is read with the out-style Get, the same way as the other
                    // value-typed parameters in this file.
                    MesTipType gen_param_0;translator.Get(L, 2, out gen_param_0);
                    // lua_toint64 reads index 3 as a 64-bit integer, so the full long range
                    // reaches the C# parameter.
                    long gen_param_1 = LuaAPI.lua_toint64(L, 3);
                    
                    // The arguments are passed in stack order, so comp:CancleApply(t, n) maps t to
                    // the first parameter and n to the second.
                    gen_to_be_invoked.CancleApply( gen_param_0, gen_param_1 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject argument at index 2, zero results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnReceiveFriendApply(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.OnReceiveFriendApply( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject argument at index 2, zero results, with the same conversion as
        /// OnReceiveFriendApply.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnReceiveSkyMonsterInviteApply(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.OnReceiveSkyMonsterInviteApply( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper; nothing is read beyond the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClosedDuelTipUi(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.ClosedDuelTipUi(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; no player id is taken from Lua here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenOtherPlayerInfo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenOtherPlayerInfo(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The OpenUI* wrappers that follow are all parameterless void calls; each one reads only
        /// the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenUIFormation(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenUIFormation(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenUITask(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenUITask(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper; an exception from OpenUIShop surfaces as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenUIShop(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenUIShop(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenUIInteraction(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenUIInteraction(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenUILingZang(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenUILingZang(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenUIMasterShow(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenUIMasterShow(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenUIBag(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.OpenUIBag(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum variant of the window-opening entry; compare _OpenWnd above, which reads an int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenWnd(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // The translator's Get converts index 2 to WndModuleDefine.WNDMODULE, so Lua
                    // passes a value of that enum type rather than the plain integer that _OpenWnd
                    // takes.
                    WndModuleDefine.WNDMODULE gen_param_0;translator.Get(L, 2, out gen_param_0);
                    
                    gen_to_be_invoked.OpenWnd( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DestroyDuelFlag(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.DestroyDuelFlag(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// PlayTween, PlayTweenFinish, ResetTweenPosition and ResetToBeginning are four separate
        /// parameterless calls; the static tween flags registered on the class are read and written
        /// through their own getters and setters, not through these wrappers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayTween(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.PlayTween(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayTweenFinish(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.PlayTweenFinish(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetTweenPosition(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.ResetTweenPosition(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetToBeginning(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.ResetToBeginning(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GameObject argument at index 2, zero results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkyMonsterTipsBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.SkyMonsterTipsBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject argument at index 2, zero results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkyMonsterJoinTeamOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.SkyMonsterJoinTeamOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper; the leading underscore is part of the Lua name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__TeamBattleBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._TeamBattleBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// GameObject handler wrapper, registered separately from SkyMonsterBtnActive, which takes
        /// a bool.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m__SkyMonsterBtnOnClick(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    UnityEngine.GameObject gen_param_0 = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked._SkyMonsterBtnOnClick( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one boolean after the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SkyMonsterBtnActive(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // lua_toboolean follows Lua truthiness: only nil and false give false. Passing
                    // 0 gives true, and leaving the argument out gives false.
                    bool gen_param_0 = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SkyMonsterBtnActive( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HideExpansionPackBtn(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.HideExpansionPackBtn(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Takes one boolean after the receiver, with the same truthiness rule as
        /// SkyMonsterBtnActive: comp:ShowBeiBaoRedPoint(0) passes true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowBeiBaoRedPoint(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    bool gen_param_0 = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.ShowBeiBaoRedPoint( gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless void wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetTeamInviteBtn(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                gen_to_be_invoked.SetTeamInviteBtn(  );
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Lua call shape: comp:DelayedCall(delay, fn, ...). Index 2 is the delay, index 3 the Lua
        /// function, and everything from index 4 on is gathered into an array.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DelayedCall(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // lua_tonumber gives a double, which the cast narrows to float: 1.5 stays
                    // exactly 1.5, while 0.1 becomes the nearest float.
                    float gen_param_0 = (float)LuaAPI.lua_tonumber(L, 2);
                    // The callback is passed on as a LuaFunction reference, so the Lua function
                    // object itself is what LuaInterfaceExtension receives.
                    LuaFunction gen_param_1 = (LuaFunction)translator.GetObject(L, 3, typeof(LuaFunction));
                    // GetParams collects the arguments from index 4 to the top of the stack, so
                    // comp:DelayedCall(1.5, fn, "a", 3) yields a two-element array holding "a" and
                    // 3.
                    object[] gen_param_2 = translator.GetParams<object>(L, 4);
                    
                    // The component is passed first, so the static extension method knows which
                    // component the call belongs to.
                    LuaInterfaceExtension.DelayedCall( gen_to_be_invoked, gen_param_0, gen_param_1, gen_param_2 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua call shape: comp:CancelDelayedCall(fn), with the LuaFunction at index 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CancelDelayedCall(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
            try {
                
                    // The same GetObject conversion as in DelayedCall, so Lua has to pass a
                    // function value here.
                    LuaFunction gen_param_0 = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                    
                    // Forwards the component and the function to the static LuaInterfaceExtension
                    // method.
                    LuaInterfaceExtension.CancelDelayedCall( gen_to_be_invoked, gen_param_0 );
                
                return 0;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// The six position getters share this shape: the receiver at index 1 and a Vector3 pushed
        /// with the translator's Vector3-specific push. Lua reads them as fields,
        /// comp.GetHeroButtonPostion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GetHeroButtonPostion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // In getters and setters the receiver lookup sits inside the try, so a failed cast
                // here is also reported to Lua through the catch.
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.GetHeroButtonPostion);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One result, the Vector3, is on the stack for Lua.
            return 1;
        }
        
        /// <summary>
        /// Same shape as GetHeroButtonPostion; read from Lua as comp.GetMapPostion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GetMapPostion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.GetMapPostion);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same shape as GetHeroButtonPostion; read-only from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GetZhaoHuanPostion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.GetZhaoHuanPostion);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same shape as GetHeroButtonPostion; read-only from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GetJuQingPostion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.GetJuQingPostion);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same shape as GetHeroButtonPostion; read-only from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GetLiLianPostion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.GetLiLianPostion);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same shape as GetHeroButtonPostion, and the last of the six read-only position getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GetWeaponPostion(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.GetWeaponPostion);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static getter: no receiver is read, and Lua accesses it as UIMainComponent.animator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_animator(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // The Animator is an object, so it is pushed through the translator; the primitive
                // static getters below push directly and skip the translator lookup.
                translator.Push(L, UIMainComponent.animator);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static getter for a float; no translator is needed because lua_pushnumber pushes the
        /// value directly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_animatorTime(RealStatePtr L)
        {
		    try {
                // The float widens to a Lua number without loss, so 0.1f arrives as
                // 0.100000001490116..., not as 0.1.
                LuaAPI.lua_pushnumber(L, UIMainComponent.animatorTime);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static boolean getter; true and false map straight onto Lua booleans.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_canMainTweenPlay(RealStatePtr L)
        {
		    try {
                LuaAPI.lua_pushboolean(L, UIMainComponent.canMainTweenPlay);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static boolean getter, shared by all instances because the field is static.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_isTweenPlaying(RealStatePtr L)
        {
		    try {
                LuaAPI.lua_pushboolean(L, UIMainComponent.isTweenPlaying);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static boolean getter; it has a matching static setter below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_displayTweenPlay(RealStatePtr L)
        {
		    try {
                LuaAPI.lua_pushboolean(L, UIMainComponent.displayTweenPlay);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter for a reference-typed field, pushed through the translator so Lua gets a
        /// handle to the same MenuIconManager object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MenuManager(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.MenuManager);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter pushing the GroupScript reference through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GroupScript(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.GroupScript);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The five m_pLbl* getters each push a UILabel reference, so Lua can act on the label
        /// object itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_pLblGold(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_pLblGold);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// UILabel getter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_pLblDiamond(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_pLblDiamond);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// UILabel getter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_pLblPower(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_pLblPower);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// UILabel getter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_pLblPowerMax(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_pLblPowerMax);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// UILabel getter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_pLblZhanli(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_pLblZhanli);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter pushing the TaskScript reference; the matching setter casts to
        /// NQuestGuideComponent.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TaskScript(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TaskScript);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter for id; xlua_pushinteger hands the value to Lua as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_id(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.id);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter for isleft, pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_isleft(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isleft);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter for vv using the same Vector3 push as the position getters; unlike them,
        /// vv also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_vv(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.vv);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Static setter: the new value is at index 1 because no receiver precedes it.
        /// UIMainComponent.animator = a lands here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_animator(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
			    // GetObject converts index 1 and the cast requires an Animator; a value of another
			    // type fails inside the try and becomes a Lua error.
			    UIMainComponent.animator = (UnityEngine.Animator)translator.GetObject(L, 1, typeof(UnityEngine.Animator));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static float setter; no translator is needed for a plain number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_animatorTime(RealStatePtr L)
        {
		    try {
                // The double from Lua is narrowed to float: 0.25 stores exactly, 0.1 becomes 0.1f,
                // and a value beyond float range such as 1e39 becomes positive infinity.
                UIMainComponent.animatorTime = (float)LuaAPI.lua_tonumber(L, 1);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static boolean setter, using Lua truthiness, so assigning 0 stores true and assigning
        /// nil stores false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_canMainTweenPlay(RealStatePtr L)
        {
		    try {
                UIMainComponent.canMainTweenPlay = LuaAPI.lua_toboolean(L, 1);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static boolean setter with the same truthiness rule; the value is shared by every
        /// instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_isTweenPlaying(RealStatePtr L)
        {
		    try {
                UIMainComponent.isTweenPlaying = LuaAPI.lua_toboolean(L, 1);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static boolean setter with the same truthiness rule as canMainTweenPlay.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_displayTweenPlay(RealStatePtr L)
        {
		    try {
                UIMainComponent.displayTweenPlay = LuaAPI.lua_toboolean(L, 1);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter: the target is at index 1 and the new value at index 2, so
        /// comp.MenuManager = m lands here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_MenuManager(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                // The value must convert to MenuIconManager; the cast failing inside the try turns
                // a wrong type into a Lua error.
                gen_to_be_invoked.MenuManager = (MenuIconManager)translator.GetObject(L, 2, typeof(MenuIconManager));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for GroupScript; the value at index 2 must be a
        /// UILessMoreButtonPlayTween.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GroupScript(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GroupScript = (UILessMoreButtonPlayTween)translator.GetObject(L, 2, typeof(UILessMoreButtonPlayTween));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The m_pLbl* setters each cast index 2 to UILabel before assigning.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_pLblGold(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_pLblGold = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// UILabel setter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_pLblDiamond(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_pLblDiamond = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// UILabel setter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_pLblPower(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_pLblPower = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// UILabel setter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_pLblPowerMax(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_pLblPowerMax = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// UILabel setter with the same shape as m_pLblGold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_pLblZhanli(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_pLblZhanli = (UILabel)translator.GetObject(L, 2, typeof(UILabel));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for TaskScript; the value at index 2 must be an NQuestGuideComponent.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TaskScript(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TaskScript = (NQuestGuideComponent)translator.GetObject(L, 2, typeof(NQuestGuideComponent));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for id; index 2 is read with xlua_tointeger, so comp.id = 7 stores 7.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_id(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.id = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for isleft using Lua truthiness, so comp.isleft = 0 stores true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_isleft(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isleft = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for vv; the only setter here that takes a Vector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_vv(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIMainComponent gen_to_be_invoked = (UIMainComponent)translator.FastGetCSObj(L, 1);
                // The Vector3 is read into a local with the out-style Get and only then assigned,
                // so the conversion finishes before vv is touched.
                UnityEngine.Vector3 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.vv = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
