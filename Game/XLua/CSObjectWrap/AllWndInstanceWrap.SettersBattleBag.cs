/*
 * Gives Lua write access to the window-reference members of an AllWndInstance object, with one
 * static callback per member. Each callback takes the same path. It finds the ObjectTranslator
 * bound to the calling Lua state, reads the target AllWndInstance from stack slot 1, converts slot
 * 2 to the member's declared window type, and stores it. Nothing is pushed back, so every callback
 * returns 0 results. Any C# exception raised on that path, including a failed cast or a null
 * target, becomes a Lua error whose text starts with "c# exception:".
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public partial class AllWndInstanceWrap
    {
		/// <summary>
		/// This attribute makes the static method usable as a lua_CSFunction target from native
		/// code. Ahead-of-time compiled builds need it so the Lua runtime can call the method
		/// through a function pointer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ResourceLoadWndInstance(IntPtr L)
		{
			// Translators are kept per Lua state, so looking one up by L selects the translator
			// that holds this state's object references. The slot numbers used below refer to that
			// same state's stack.
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// FastGetCSObj returns the C# object behind slot 1. If that object is not an
				// AllWndInstance, the explicit cast throws InvalidCastException. If it is null,
				// the assignment below throws NullReferenceException. The catch handles both.
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 for the requested type, and the outer cast then
                // enforces ResourceLoadWnd. If the converted object is some other type, the cast
                // throws before the store, so the member keeps its previous value.
                gen_to_be_invoked.ResourceLoadWndInstance = (ResourceLoadWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(ResourceLoadWnd));
            } catch(System.Exception gen_e) {
                // The catch stops the exception from propagating out of a callback that native
                // code invoked. The string concatenation calls the exception's ToString, so the
                // Lua error carries the exception type, message and stack trace after the fixed
                // prefix.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return value is the number of results left on the Lua stack for the caller. A
            // setter produces none, hence 0.
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_TouchNoticeWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// The target is resolved before the value is converted. A bad slot 1 therefore
				// fails before GetObject ever runs on slot 2.
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 1 holds an AllWndInstance and slot 2 holds a TouchNoticeWnd.
                // GetObject returns that window, the cast succeeds, TouchNoticeWnd is replaced,
                // and the method returns 0.
                gen_to_be_invoked.TouchNoticeWndInstance = (TouchNoticeWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(TouchNoticeWnd));
            } catch(System.Exception gen_e) {
                // The value luaL_error returns is handed straight back as this callback's result.
                // Lua therefore sees an error instead of a normal return with zero values.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_MessageTipWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // If GetObject yields null for slot 2, the reference cast lets null through. The
                // member is then cleared, because nothing here rejects a null window.
                gen_to_be_invoked.MessageTipWndInstance = (UIMessageTipWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIMessageTipWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_BattleWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The store happens only after both the target lookup and the value cast succeed.
                // A failure at either step leaves BattleWndInstance untouched.
                gen_to_be_invoked.BattleWndInstance = (UIBattleWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIBattleWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_LogoWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Only slots 1 and 2 are read. Extra arguments passed from Lua are ignored and
                // remain on the stack without effect.
                gen_to_be_invoked.LogoWndInstance = (UILogoWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UILogoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_RoleBoardInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The typeof argument and the cast both name UIRoleBoardWnd. If the member's
                // declared type changes, both must change with it, or every assignment will throw
                // an InvalidCastException that surfaces as a Lua error.
                gen_to_be_invoked.RoleBoardInstance = (UIRoleBoardWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIRoleBoardWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_CoverInstance(IntPtr L)
		{
			// The translator is looked up again on every call; this class caches nothing. A setter
			// invoked from a different Lua state therefore resolves against that state's own
			// translator.
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CoverInstance = (UICoverWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UICoverWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_EffectInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The try block also covers the assignment itself. If EffectInstance is a property
                // whose setter throws, that exception is likewise reported through luaL_error
                // rather than escaping.
                gen_to_be_invoked.EffectInstance = (UIEffectWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIEffectWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ReHeroListIns(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 2 holds a ReHeroListWnd. GetObject returns it, the cast succeeds,
                // and ReHeroListIns is overwritten. Any earlier reference in that member is simply
                // dropped.
                gen_to_be_invoked.ReHeroListIns = (ReHeroListWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(ReHeroListWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_HeroZhuanJiIns(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Slot 2 is converted with HeroZhuanJiWnd as the requested type, so the conversion
                // and the cast agree. If they were given different types, objects passing the
                // conversion could still fail the cast.
                gen_to_be_invoked.HeroZhuanJiIns = (HeroZhuanJiWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(HeroZhuanJiWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_TaskWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Setting TaskWndInstance changes only this member of the target. The other window
                // references on the same AllWndInstance stay as they were.
                gen_to_be_invoked.TaskWndInstance = (UITaskWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UITaskWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_GetStoryTreasureBoxWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // A value in slot 2 whose converted object is not a UIGetStoryTreasureBoxWnd
                // throws at this cast. Lua then receives an error whose text names
                // InvalidCastException.
                gen_to_be_invoked.GetStoryTreasureBoxWndInstance = (UIGetStoryTreasureBoxWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIGetStoryTreasureBoxWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ItemDataWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 1 holds a userdata that is not an AllWndInstance. The cast on the
                // line above throws, control jumps to the catch, and ItemDataWndInstance is never
                // read or written.
                gen_to_be_invoked.ItemDataWndInstance = (UIItemDataWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIItemDataWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_EnemyInfoWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The assignment replaces whatever EnemyInfoWndInstance held before. No comparison
                // against the old value is made, so assigning the same window again is a plain
                // overwrite.
                gen_to_be_invoked.EnemyInfoWndInstance = (UIEnemyInfoWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIEnemyInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_SaoDangWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Conversion uses the translator found for this call's L. An object registered
                // with a different Lua state's translator is not consulted here.
                gen_to_be_invoked.SaoDangWndInstance = (UISaoDangWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UISaoDangWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ShowRewardWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 2 holds a UIShowRewardWnd. The cast succeeds, the member is set, and
                // the method returns 0. From Lua the assignment yields no values.
                gen_to_be_invoked.ShowRewardWndInstance = (UIShowRewardWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIShowRewardWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_BuyWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The member type UIBuyWnd is named in both the conversion request and the cast.
                // Both places must be kept in step with the member's declaration.
                gen_to_be_invoked.BuyWndInstance = (UIBuyWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIBuyWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_BagWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // If both the target and the value are valid, this is the only side effect of the
                // call. The stack is left as it was, and no return value is pushed.
                gen_to_be_invoked.BagWndInstance = (UIBagWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIBagWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_SellItemWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // An exception from the conversion and one from the cast are handled the same way.
                // Lua cannot tell them apart except by the exception text in the message.
                gen_to_be_invoked.SellItemWndInstance = (UISellItemWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UISellItemWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_UseItemWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 2 is converted to null. Null passes the cast to UIUseItemWnd, and
                // UseItemWndInstance becomes null without any error being raised.
                gen_to_be_invoked.UseItemWndInstance = (UIUseItemWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIUseItemWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_CombineItemWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The value is converted only after the target is known to be an AllWndInstance.
                // This ordering keeps a bad target from triggering a conversion of slot 2 whose
                // result would be discarded.
                gen_to_be_invoked.CombineItemWndInstance = (UICombineItemWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UICombineItemWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ShowBattleResultWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The member receives the very reference GetObject returned, with no wrapping.
                // Both the member and the Lua side refer to the same UIShowBattleResultWnd object
                // afterwards.
                gen_to_be_invoked.ShowBattleResultWndInstance = (UIShowBattleResultWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIShowBattleResultWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ShowBattleResultDataWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // UIShowBattleResultDataWnd here is a separate type from UIShowBattleResultWnd in
                // the setter above. A window of one type is cast-checked only against the type
                // named on this line.
                gen_to_be_invoked.ShowBattleResultDataWndInstance = (UIShowBattleResultDataWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIShowBattleResultDataWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_PlayerLevelUpWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 1 is null. The cast of null succeeds, and this assignment then
                // throws NullReferenceException. The catch turns that into a Lua error.
                gen_to_be_invoked.PlayerLevelUpWndInstance = (UIPlayerLevelUpWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIPlayerLevelUpWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_MapWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Once both steps succeed, nothing after the assignment can fail. The call then
                // always finishes by returning 0.
                gen_to_be_invoked.MapWndInstance = (UIMapWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIMapWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_SystemMessageWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The exception is caught as System.Exception, so every exception type raised by
                // the lookup, the conversion, the cast or the store ends up in the same luaL_error
                // path.
                gen_to_be_invoked.SystemMessageWndInstance = (UISystemMessageWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UISystemMessageWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ShopWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 2 holds a UIShopWnd. GetObject returns it, the cast passes, and
                // ShopWndInstance now refers to that window until another assignment replaces it.
                gen_to_be_invoked.ShopWndInstance = (UIShopWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIShopWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_ChouKaWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The cast type must match the member's declared type, UIChouKaWnd. A mismatch
                // would make even correctly typed values fail this cast.
                gen_to_be_invoked.ChouKaWndInstance = (UIChouKaWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIChouKaWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_NewMailWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // If slot 2 cannot be converted, the exception is thrown before the assignment.
                // NewMailWndInstance then keeps its old reference instead of being cleared.
                gen_to_be_invoked.NewMailWndInstance = (UINewMailWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UINewMailWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_MailDataWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: the call passes a valid target and a UIMailDataWnd. The member is updated
                // and 0 is returned, so the Lua caller's own stack sees no new values.
                gen_to_be_invoked.MailDataWndInstance = (UIMailDataWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIMailDataWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_PlayerInfoWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Each call resolves the target afresh from slot 1. The same callback can
                // therefore update PlayerInfoWndInstance on different AllWndInstance objects in
                // turn.
                gen_to_be_invoked.PlayerInfoWndInstance = (UIPlayerInfoWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIPlayerInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_HeroShowWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The failure message is built by string concatenation. If the exception's
                // ToString is long, the whole text, stack trace included, is passed to Lua.
                gen_to_be_invoked.HeroShowWndInstance = (UIHeroShowWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIHeroShowWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_CreateTeamWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 2's converted object is not a UICreateTeamWnd. The cast throws
                // InvalidCastException, and the catch reports it. CreateTeamWndInstance remains as
                // it was.
                gen_to_be_invoked.CreateTeamWndInstance = (UICreateTeamWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UICreateTeamWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_TiLiInfoWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Slot 2 is the only value read for this member. Any argument in slot 3 or beyond
                // plays no part in what TiLiInfoWndInstance becomes.
                gen_to_be_invoked.TiLiInfoWndInstance = (UITiLiInfoWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UITiLiInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_DigTreasureInfoWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // A null from GetObject is stored as is. Code that later reads
                // DigTreasureInfoWndInstance from C# must therefore allow for null.
                gen_to_be_invoked.DigTreasureInfoWndInstance = (UIDigTreasureInfoWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIDigTreasureInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_FriendWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: a valid target with a UIFriendWnd in slot 2 results in one store and a
                // return of 0. There are no other side effects in this callback.
                gen_to_be_invoked.FriendWndInstance = (UIFriendWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIFriendWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_PlayerCheckWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The conversion request and the cast both use UIPlayerCheckWnd. Changing one
                // without the other breaks every assignment to this member.
                gen_to_be_invoked.PlayerCheckWndInstance = (UIPlayerCheckWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIPlayerCheckWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_PlayerListWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // An exception from a property setter, if PlayerListWndInstance is a property, is
                // still inside the try block. It is reported to Lua like a failed cast.
                gen_to_be_invoked.PlayerListWndInstance = (UIPlayerListWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIPlayerListWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_RankWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 1 holds an AllWndInstance and slot 2 a UIRankWnd. The cast and store
                // succeed, and returning 0 tells Lua that no results were produced.
                gen_to_be_invoked.RankWndInstance = (UIRankWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIRankWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_BuyBuffWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // This setter reads nothing from the target before writing, so its outcome does
                // not depend on the member's current value.
                gen_to_be_invoked.BuyBuffWndInstance = (UIBuyBuffWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIBuyBuffWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_LadderWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 2 converts to something other than a UILadderWnd. The cast throws,
                // the exception text goes to luaL_error, and LadderWndInstance is unchanged.
                gen_to_be_invoked.LadderWndInstance = (UILadderWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UILadderWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_LadderReadyWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The conversion and the cast name UILadderReadyWnd, a distinct type from
                // UILadderWnd. Each ladder member accepts only values of its own declared type.
                gen_to_be_invoked.LadderReadyWndInstance = (UILadderReadyWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UILadderReadyWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_LadderPassWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // A successful call leaves LadderPassWndInstance pointing at the converted object.
                // Any later assignment through this callback overwrites it.
                gen_to_be_invoked.LadderPassWndInstance = (UILadderPassWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UILadderPassWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_FunctionViewInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The member is FunctionViewInstance, but the type enforced on it is
                // UIFunctionViewWnd, as named in both the conversion request and the cast.
                gen_to_be_invoked.FunctionViewInstance = (UIFunctionViewWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIFunctionViewWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_MasterWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Trace: slot 2 yields null. The cast passes, MasterWndInstance is cleared, and 0
                // is returned with no error raised.
                gen_to_be_invoked.MasterWndInstance = (UIMasterWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIMasterWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_BuyItemWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // Only the type is checked. No test is made on the UIBuyItemWnd instance itself
                // before it is stored in BuyItemWndInstance.
                gen_to_be_invoked.BuyItemWndInstance = (UIBuyItemWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIBuyItemWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_MonsterHuntWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // If slot 1 is not an AllWndInstance, control never reaches this line. The error
                // raised names the cast failure rather than anything about slot 2.
                gen_to_be_invoked.MonsterHuntWndInstance = (UIMonsterHuntWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(UIMonsterHuntWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _s_set_GMWndInstance(IntPtr L)
		{
			ObjectTranslator Assembly_CSharp_ObjectTranslator = ObjectTranslatorPool.Instance.Find(L);
			try {
				AllWndInstance gen_to_be_invoked = (AllWndInstance)Assembly_CSharp_ObjectTranslator.FastGetCSObj(L, 1);
                // The type named here is GMWnd. Both the conversion request and the cast use it,
                // so a value stored in GMWndInstance is always a GMWnd or null.
                gen_to_be_invoked.GMWndInstance = (GMWnd)Assembly_CSharp_ObjectTranslator.GetObject(L, 2, typeof(GMWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
	}
}
