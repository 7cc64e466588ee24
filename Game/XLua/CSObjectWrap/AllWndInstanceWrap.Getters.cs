/*
 * Exposes readable members of AllWndInstance to Lua through xLua. Each static function has the
 * lua_CSFunction shape and follows the same path: it finds the ObjectTranslator bound to the
 * calling Lua state, takes the AllWndInstance at stack slot 1, reads one member, pushes that value
 * and returns 1 as the result count. Any C# exception thrown while fetching the receiver or
 * reading the member becomes a Lua error that carries the exception text. The functions share no
 * state with each other apart from the translator registry kept for each Lua state.
 */
using System;
using UnityEngine;
using XLua;
namespace XLua.CSObjectWrap
{
    public partial class AllWndInstanceWrap
    {
        /// <summary>
        /// Lua-callable getter for LadderPassWndInstance. It takes the receiver from slot 1, reads
        /// the member and leaves exactly one value for Lua. The MonoPInvokeCallback attribute lets
        /// ahead-of-time platforms such as IL2CPP hand this static method to native Lua as a
        /// lua_CSFunction. Without it, calls coming from Lua fail on those platforms.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _g_get_LadderPassWndInstance(IntPtr L)
        {
			// The translator is looked up for the Lua state L that made this call, so FastGetCSObj
			// and Push work against that state's own object registry.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				// Slot 1 holds the receiver, the object written before the colon or dot in Lua.
				// FastGetCSObj returns the C# object behind that value. A wrong type or a missing
				// object ends up in the catch below rather than reaching native code.
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				// Push converts the member value into a Lua value on top of the stack, and a null
				// reference reaches Lua as nil.
				translator.Push(L, gen_to_be_invoked.LadderPassWndInstance);
            } catch(System.Exception gen_e) {
                // luaL_error raises a Lua error with the exception text, so the Lua caller sees a
                // normal error instead of a crash. It does not return normally; the return only
                // satisfies the C# signature.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return value tells Lua how many results were pushed, here one: the member value.
            return 1;
        }
        
        /// <summary>
        /// Getter for FunctionViewInstance, with the same steps as above. The member is read on
        /// every call, so Lua sees the value the instance holds at that moment and nothing is
        /// cached here between calls.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FunctionViewInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.FunctionViewInstance);
            } catch(System.Exception gen_e) {
                // Concatenating gen_e calls its ToString, so after the prefix the Lua error text
                // carries the exception type, message and C# stack trace.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MonoPInvokeCallbackAttribute and the shorter MonoPInvokeCallback on the other getters
        /// name the same attribute, because C# lets the Attribute suffix be dropped. This getter
        /// reads MasterWndInstance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MasterWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				// This is a direct cast rather than as, so a C# object of another type in slot 1
				// throws InvalidCastException and becomes a Lua error instead of a silent nil.
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.MasterWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for BuyItemWndInstance, also written with the long attribute spelling, which
        /// behaves the same.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BuyItemWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				// The receiver is never popped: Lua takes the topmost value as the single result,
				// so slot 1 can stay where it is.
				translator.Push(L, gen_to_be_invoked.BuyItemWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for MonsterHuntWndInstance, built from the same fetch, push and error steps.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MonsterHuntWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				// Index 1 is an absolute stack position, so the receiver is found the same way
				// however many extra arguments Lua passed; any extras are never read.
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.MonsterHuntWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for GMWndInstance; like its neighbours it uses no argument besides the receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GMWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				// Example: if slot 1 holds nil and FastGetCSObj yields null, the cast of null
				// succeeds, reading GMWndInstance then throws NullReferenceException, and Lua gets
				// an error starting with c# exception:.
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.GMWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for ColorAttributeUPWndInstance, following the shared receiver and push sequence.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ColorAttributeUPWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				// A null ColorAttributeUPWndInstance is not an error: nil is pushed and the call
				// still returns one result, so Lua callers must test for nil themselves.
				translator.Push(L, gen_to_be_invoked.ColorAttributeUPWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for WaitingWndInstance, with the translator, receiver and push steps used
        /// throughout.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WaitingWndInstance(IntPtr L)
        {
			// This lookup sits before the try block, so the catch below covers only fetching the
			// receiver and reading WaitingWndInstance.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.WaitingWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for PlayerSetWndInstance. It reads a different member from the PlayerSetIns
        /// getter further down, and nothing here links the two.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayerSetWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				// Renaming or removing PlayerSetWndInstance on AllWndInstance stops this line from
				// compiling, so this wrapper must change together with the class.
				translator.Push(L, gen_to_be_invoked.PlayerSetWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for LevelChapterWndInstance, returning the member as one Lua value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LevelChapterWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.LevelChapterWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The count must match what was pushed: returning 0 here would give Lua no result even
            // though the value sits on the stack.
            return 1;
        }
        
        /// <summary>
        /// Getter for MainWndInstance, repeating the per-call translator lookup because each call
        /// arrives with its own L.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MainWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				// If MainWndInstance is a property whose getter throws, that exception is also
				// caught below and reported to Lua.
				translator.Push(L, gen_to_be_invoked.MainWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for FormationWndInstance, following the same fetch and push order.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FormationWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.FormationWndInstance);
            } catch(System.Exception gen_e) {
                // On failure, control leaves through luaL_error, so the return 1 below runs only
                // when reading FormationWndInstance succeeded.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
        /// <summary>
        /// Getter for SkillWndInstance, returning one value to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SkillWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				// gen_to_be_invoked is only read from; this code assigns nothing on the receiver.
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.SkillWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
        /// <summary>
        /// Getter for HeroBasicInfoWndInstance, with the same single-result contract.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HeroBasicInfoWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.HeroBasicInfoWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
        /// <summary>
        /// Getter for DialogWndInstance. This is a different member from DialogGuideControll, which
        /// the last getter reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DialogWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.DialogWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		 
        /// <summary>
        /// Getter for UIBattleMonsterTipWndInstance, using the shared steps.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIBattleMonsterTipWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				// A failure while reading UIBattleMonsterTipWndInstance is reported the same way
				// as a bad receiver, so the Lua error text alone tells which occurred.
				translator.Push(L, gen_to_be_invoked.UIBattleMonsterTipWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
		
		
        /// <summary>
        /// Getter for UIAimWndInstance, returning the member or nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIAimWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.UIAimWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		
        /// <summary>
        /// Getter for ActivityNew. Unlike most members here its name has no Instance or Ins suffix,
        /// and this code uses it exactly as declared.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ActivityNew(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ActivityNew);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
        /// <summary>
        /// Getter for DaLuoJinChi, with the same receiver, push and error steps as the others.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DaLuoJinChi(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.DaLuoJinChi);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
		
		/// <summary>
		/// Getter for PostipWndInstance; the member value is pushed as is.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PostipWndInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.PostipWndInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		
		
		
		/// <summary>
		/// Getter for ArenaMainIns. The arena getters that follow are independent of it, and each
		/// reads its own member of the same receiver.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaMainIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ArenaMainIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		

		
		/// <summary>
		/// Getter for ComTipIns, using the shared one-result pattern.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ComTipIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ComTipIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//竞技场---战报
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaRecordIns(IntPtr L)
        {
			// Getter for ArenaRecordIns; reading it does not involve ArenaMainIns or the other
			// arena members.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ArenaRecordIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		
		//竞技场---规则
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaRuleIns(IntPtr L)
        {
			// Getter for ArenaRuleIns, following the same fetch, push and error path.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ArenaRuleIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		
		/// <summary>
		/// Getter for ArenaRewardIns, returning one value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaRewardIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ArenaRewardIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		
		//竞技场---历任新高
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ArenaLiShiXinGaoIns(IntPtr L)
        {
			// Getter for ArenaLiShiXinGaoIns, using the name exactly as declared on
			// AllWndInstance.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ArenaLiShiXinGaoIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		
		//竞技场---结算
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PvpJieSuanIns(IntPtr L)
        {
			// Getter for PvpJieSuanIns, following the shared steps.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.PvpJieSuanIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }


        /// <summary>
        /// Getter for CallBoardIns. It uses only the receiver, so a Lua call that passes extra
        /// values still returns just this member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CallBoardIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.CallBoardIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for PlayerSetIns, not PlayerSetWndInstance. Both are members of AllWndInstance,
        /// and each wrapper reads only its own.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayerSetIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.PlayerSetIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for ChangePlayerNameIns, returning the member or nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ChangePlayerNameIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ChangePlayerNameIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for ChangePlayerIconIns, following the same path.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ChangePlayerIconIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ChangePlayerIconIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//妖灵列表
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BeastListIns(IntPtr L)
        {
			// Getter for BeastListIns; it is read independently of BeastInfoIns below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.BeastListIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//妖灵详情
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BeastInfoIns(IntPtr L)
        {
			// Getter for BeastInfoIns, returning one Lua value.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.BeastInfoIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for TuPoSuccessIns, with the shared receiver and error handling.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TuPoSuccessIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.TuPoSuccessIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//召唤妖灵详情
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UngetHeroInfoIns(IntPtr L)
        {
			// Getter for UngetHeroInfoIns, which is separate from HeroInfoMainIns read next.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.UngetHeroInfoIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//英雄详情
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_HeroInfoMainIns(IntPtr L)
        {
			// Getter for HeroInfoMainIns, following the standard fetch, push and return 1.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.HeroInfoMainIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }


        /// <summary>
        /// Getter for ReHeroMainIns, another independent member read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ReHeroMainIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ReHeroMainIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }


        //升星成功
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UpStarSuccessIns(IntPtr L)
        {
			// Getter for UpStarSuccessIns, returning one value.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.UpStarSuccessIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }


        /// <summary>
        /// Getter for GodBlessInfoIns, using the same steps.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GodBlessInfoIns(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.GodBlessInfoIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        //成功弹窗
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CommonSuccessInstance(IntPtr L)
        {
			// Getter for CommonSuccessInstance, returning the member or nil.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.CommonSuccessInstance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		// 万能碎片
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WanNengSuiPianIns(IntPtr L)
        {
			// Getter for WanNengSuiPianIns, following the shared pattern.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.WanNengSuiPianIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//境界说明
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TelvarelJieShuoMingIns(IntPtr L)
        {
			// Getter for TelvarelJieShuoMingIns, using the name as declared.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.TelvarelJieShuoMingIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//今日试用奖励
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TrailRewardIns(IntPtr L)
        {
			// Getter for TrailRewardIns, returning one value.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.TrailRewardIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		//灵脏查看
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ReLingZangIns(IntPtr L)
        {
			// Getter for ReLingZangIns; it is read separately from LingZangTipIns further down.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ReLingZangIns);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//英雄加成Tips
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_HeroBenifitIns(IntPtr L)
       {
			// Getter for HeroBenifitIns. Its indentation differs from the other getters, but its
			// behaviour is identical.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.HeroBenifitIns);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//其他玩家信息界面
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_OtherPlayerInfoMainIns(IntPtr L)
       {
			// Getter for OtherPlayerInfoMainIns, with the same receiver and push steps.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.OtherPlayerInfoMainIns);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//来源界面
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_ItemSourceWndInstance(IntPtr L)
       {
			// Getter for ItemSourceWndInstance, returning the member or nil.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ItemSourceWndInstance);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		//灵脏小TIP
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_LingZangTipIns(IntPtr L)
       {
			// Getter for LingZangTipIns, following the shared path.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.LingZangTipIns);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//聊天主界面
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_ChatMainWndIns(IntPtr L)
       {
			// Getter for ChatMainWndIns; it is read independently of SmallChatWndIns below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ChatMainWndIns);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//聊天小界面
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_SmallChatWndIns(IntPtr L)
       {
			// Getter for SmallChatWndIns, returning one value.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.SmallChatWndIns);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }


		//日常任务
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_DailyMainTaskIns(IntPtr L)
       {
			// Getter for DailyMainTaskIns, with the same error handling.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.DailyMainTaskIns);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

		//重新连接
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_ReconnectConfirmWndIns(IntPtr L)
       {
			// Getter for ReconnectConfirmWndIns. A failure here is raised into Lua like the
			// others, and nothing in this code retries the read.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.ReconnectConfirmWndIns);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        /// <summary>
        /// Getter for GuideControll, using the name as declared.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_GuideControll(IntPtr L)
       {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.GuideControll);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
		//DialogGuideControll 对话引导控制类
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
       static int _g_get_DialogGuideControll(IntPtr L)
       {
			// Getter for DialogGuideControll, which is distinct from GuideControll just above even
			// though both follow the same steps.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
           try {
			
				AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
				translator.Push(L, gen_to_be_invoked.DialogGuideControll);
           } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }



    }
}
