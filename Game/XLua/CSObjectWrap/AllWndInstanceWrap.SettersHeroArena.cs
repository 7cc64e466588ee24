/*
 * Lets Lua scripts assign the window-reference fields of an AllWndInstance object, with one static
 * callback per field. Every callback takes the same path: it finds the ObjectTranslator for the
 * calling Lua state L, reads the AllWndInstance receiver from stack slot 1, converts slot 2 to the
 * field's declared type, casts it and stores it. Any exception from the lookup, the conversion,
 * the cast or the store is caught and passed back to Lua as an error whose text starts with "c#
 * exception:". On success each callback returns 0, because an assignment gives Lua no values. The
 * callbacks keep no state of their own; the only thing they share is the translator looked up on
 * each call.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    public partial class AllWndInstanceWrap 
    {
        /// <summary>
        /// Setter for ColorAttributeUPWndInstance. Like every setter here, Lua calls it with the
        /// AllWndInstance in slot 1 and the new value in slot 2. The attribute marks this static
        /// method as a lua_CSFunction-shaped callback that native Lua code can invoke directly.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ColorAttributeUPWndInstance(System.IntPtr L)
		{
		    // The translator is looked up from L on every call rather than kept in a field, so the
		    // setter serves whichever Lua state invoked it.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                // FastGetCSObj reads slot 1 as the receiver. If that object is not an
                // AllWndInstance, the cast throws and control goes to the catch below.
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The field is typed UIUpStarSuccessWnd, so GetObject is asked for exactly that
                // type and the result is cast to it before the store.
                gen_to_be_invoked.ColorAttributeUPWndInstance = (UIUpStarSuccessWnd)translator.GetObject(L, 2, typeof(UIUpStarSuccessWnd));
            } catch(System.Exception gen_e) {
                // Converting the exception into a Lua error keeps it from unwinding through native
                // Lua frames. The prefix plus the exception's ToString text gives the Lua side the
                // C# message and stack.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        // Zero tells Lua that nothing was pushed as a result.
        return 0;
        }
        
        /// <summary>
        /// Setter for WaitingWndInstance, whose declared type is UIWaitingWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_WaitingWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // If GetObject yields an object that is not a UIWaitingWnd, the cast throws before
                // the store, so the field keeps its previous value.
                gen_to_be_invoked.WaitingWndInstance = (UIWaitingWnd)translator.GetObject(L, 2, typeof(UIWaitingWnd));
            } catch(System.Exception gen_e) {
                // The catch wraps the receiver read and the conversion, so a failure in either is
                // reported the same way.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for PlayerSetWndInstance, which holds a PlayerSetWnd. PlayerSetIns, further down,
        /// is a separate member of type UIPlayerSetWnd with its own setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PlayerSetWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                // The receiver is read before slot 2 is converted, so a bad slot 1 fails first and
                // the value is never inspected.
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The requested type and the cast target must both match the field's declared
                // type; changing one without the other would make this line fail to compile or
                // always throw.
                gen_to_be_invoked.PlayerSetWndInstance = (PlayerSetWnd)translator.GetObject(L, 2, typeof(PlayerSetWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for LevelChapterWndInstance, typed UILevelChapterWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_LevelChapterWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // A null from GetObject casts without error, so in that case null is stored in the
                // field.
                gen_to_be_invoked.LevelChapterWndInstance = (UILevelChapterWnd)translator.GetObject(L, 2, typeof(UILevelChapterWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for MainWndInstance, which accepts a UIMainWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_MainWndInstance(System.IntPtr L)
		{
		    // Each call finds its own translator, so two Lua states never share a lookup result
		    // through this method.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Only MainWndInstance on the receiver from slot 1 is written; no other field of
                // that object is touched.
                gen_to_be_invoked.MainWndInstance = (UIMainWnd)translator.GetObject(L, 2, typeof(UIMainWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for FormationWndInstance, taking a UIFormationWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_FormationWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Conversion and cast both sit inside the try, so an invalid slot 2 becomes a Lua
                // error instead of a C# exception.
                gen_to_be_invoked.FormationWndInstance = (UIFormationWnd)translator.GetObject(L, 2, typeof(UIFormationWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for SkillWndInstance, declared as UISkillWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_SkillWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted with UISkillWnd as the target type, matching the cast on the
                // same line.
                gen_to_be_invoked.SkillWndInstance = (UISkillWnd)translator.GetObject(L, 2, typeof(UISkillWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for HeroBasicInfoWndInstance, typed HeroBasicInfoWnd without a UI prefix; the
        /// requested type follows the field's declared type, not the naming pattern of its
        /// neighbours.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_HeroBasicInfoWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // GetObject receives typeof(HeroBasicInfoWnd) so the conversion targets the
                // field's exact type.
                gen_to_be_invoked.HeroBasicInfoWndInstance = (HeroBasicInfoWnd)translator.GetObject(L, 2, typeof(HeroBasicInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for DialogWndInstance, holding a UIDialogWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_DialogWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DialogWndInstance = (UIDialogWnd)translator.GetObject(L, 2, typeof(UIDialogWnd));
            } catch(System.Exception gen_e) {
                // The caught exception's ToString is appended to the prefix, so Lua sees one
                // string containing type, message and stack.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for UIBattleMonsterTipWndInstance, typed UIBattleMonsterTipWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_UIBattleMonsterTipWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Because the cast comes before the store, a failed conversion leaves the previous
                // reference in place.
                gen_to_be_invoked.UIBattleMonsterTipWndInstance = (UIBattleMonsterTipWnd)translator.GetObject(L, 2, typeof(UIBattleMonsterTipWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for UIAimWndInstance, which takes a UIAimWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_UIAimWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Slot 2 is the value; any extra arguments Lua passes beyond slot 2 are not read.
                gen_to_be_invoked.UIAimWndInstance = (UIAimWnd)translator.GetObject(L, 2, typeof(UIAimWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ActivityNew, whose declared type is UIActivityWndNew; the member name does
        /// not end in Instance or Ins, unlike most here.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ActivityNew(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The requested type UIActivityWndNew must match the cast, otherwise every
                // assignment would raise a Lua error.
                gen_to_be_invoked.ActivityNew = (UIActivityWndNew)translator.GetObject(L, 2, typeof(UIActivityWndNew));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for DaLuoJinChi, typed UIDaLuoJinChiWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_DaLuoJinChi(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Lua can only assign something convertible to UIDaLuoJinChiWnd here; anything
                // else ends in the catch.
                gen_to_be_invoked.DaLuoJinChi = (UIDaLuoJinChiWnd)translator.GetObject(L, 2, typeof(UIDaLuoJinChiWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for PostipWndInstance, holding a UIPostipWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PostipWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The store happens only after both the receiver read and the conversion succeed.
                gen_to_be_invoked.PostipWndInstance = (UIPostipWnd)translator.GetObject(L, 2, typeof(UIPostipWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ArenaMainIns, declared with type UIAreanMainWnd as spelled.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ArenaMainIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The type passed to GetObject is UIAreanMainWnd, the same spelling as the field's
                // declared type.
                gen_to_be_invoked.ArenaMainIns = (UIAreanMainWnd)translator.GetObject(L, 2, typeof(UIAreanMainWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ComTipIns, which takes a UIComTipWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ComTipIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ComTipIns = (UIComTipWnd)translator.GetObject(L, 2, typeof(UIComTipWnd));
            } catch(System.Exception gen_e) {
                // An exception becomes the return value of luaL_error, so the error path also
                // leaves through this method's return.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ArenaRecordIns, typed UIArenaRecordWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ArenaRecordIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // A value of the wrong window type throws on the cast and raises a Lua error; the
                // field stays unchanged.
                gen_to_be_invoked.ArenaRecordIns = (UIArenaRecordWnd)translator.GetObject(L, 2, typeof(UIArenaRecordWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ArenaRuleIns, accepting a UIArenaRuleWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ArenaRuleIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to UIArenaRuleWnd before assignment.
                gen_to_be_invoked.ArenaRuleIns = (UIArenaRuleWnd)translator.GetObject(L, 2, typeof(UIArenaRuleWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ArenaRewardIns, declared as UIArenaRewardWndNew even though the member name
        /// has no New suffix.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ArenaRewardIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // GetObject and the cast both use UIArenaRewardWndNew, the field's real type.
                gen_to_be_invoked.ArenaRewardIns = (UIArenaRewardWndNew)translator.GetObject(L, 2, typeof(UIArenaRewardWndNew));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ArenaLiShiXinGaoIns, typed UIArenaLiShiXinGaoWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ArenaLiShiXinGaoIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The assignment reaches the field only if the slot 2 value converts to
                // UIArenaLiShiXinGaoWnd.
                gen_to_be_invoked.ArenaLiShiXinGaoIns = (UIArenaLiShiXinGaoWnd)translator.GetObject(L, 2, typeof(UIArenaLiShiXinGaoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for PvpJieSuanIns, holding a UIPvpJieSuanWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PvpJieSuanIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Like the others, this writes to the object passed in slot 1, not to a shared
                // static.
                gen_to_be_invoked.PvpJieSuanIns = (UIPvpJieSuanWnd)translator.GetObject(L, 2, typeof(UIPvpJieSuanWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for CallBoardIns, typed UICallBoardWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_CallBoardIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // A successful call leaves the Lua stack results empty; only the C# field changes.
                gen_to_be_invoked.CallBoardIns = (UICallBoardWnd)translator.GetObject(L, 2, typeof(UICallBoardWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for PlayerSetIns, typed UIPlayerSetWnd. It is a different member from
        /// PlayerSetWndInstance, which takes a PlayerSetWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_PlayerSetIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The requested type is UIPlayerSetWnd, so a PlayerSetWnd passed here fails the
                // cast unless it also derives from UIPlayerSetWnd.
                gen_to_be_invoked.PlayerSetIns = (UIPlayerSetWnd)translator.GetObject(L, 2, typeof(UIPlayerSetWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ChangePlayerNameIns, accepting a UIChangePlayerNameWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ChangePlayerNameIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to UIChangePlayerNameWnd and stored on the slot 1 receiver.
                gen_to_be_invoked.ChangePlayerNameIns = (UIChangePlayerNameWnd)translator.GetObject(L, 2, typeof(UIChangePlayerNameWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ChangePlayerIconIns, typed UIChangePlayerIconWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ChangePlayerIconIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // An incompatible slot 2 raises a Lua error with the "c# exception:" prefix and
                // leaves the field unchanged.
                gen_to_be_invoked.ChangePlayerIconIns = (UIChangePlayerIconWnd)translator.GetObject(L, 2, typeof(UIChangePlayerIconWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for BeastListIns, which holds a UIBeastListWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_BeastListIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The conversion target is UIBeastListWnd, matching the field.
                gen_to_be_invoked.BeastListIns = (UIBeastListWnd)translator.GetObject(L, 2, typeof(UIBeastListWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for BeastInfoIns, typed UIBeastInfoWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_BeastInfoIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // BeastInfoIns and BeastListIns each have their own setter, so assigning one here
                // does not update the other.
                gen_to_be_invoked.BeastInfoIns = (UIBeastInfoWnd)translator.GetObject(L, 2, typeof(UIBeastInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for TuPoSuccessIns, declared as TuPoSuccessWnd with no UI prefix.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_TuPoSuccessIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // typeof(TuPoSuccessWnd) steers the conversion to the field's type.
                gen_to_be_invoked.TuPoSuccessIns = (TuPoSuccessWnd)translator.GetObject(L, 2, typeof(TuPoSuccessWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for UngetHeroInfoIns, typed UngetHeroInfoWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_UngetHeroInfoIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The receiver cast to AllWndInstance happens first, so a wrong slot 1 object
                // fails before UngetHeroInfoWnd conversion.
                gen_to_be_invoked.UngetHeroInfoIns = (UngetHeroInfoWnd)translator.GetObject(L, 2, typeof(UngetHeroInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for HeroInfoMainIns, holding a UIHeroInfoMainWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_HeroInfoMainIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The value from slot 2 must convert to UIHeroInfoMainWnd for the store to happen.
                gen_to_be_invoked.HeroInfoMainIns = (UIHeroInfoMainWnd)translator.GetObject(L, 2, typeof(UIHeroInfoMainWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ReHeroMainIns, typed ReHeroMainWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ReHeroMainIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Conversion uses ReHeroMainWnd, the declared field type, not UIHeroInfoMainWnd
                // from the setter above.
                gen_to_be_invoked.ReHeroMainIns = (ReHeroMainWnd)translator.GetObject(L, 2, typeof(ReHeroMainWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for UpStarSuccessIns, typed UpStarSuccessWnd. This differs from
        /// UIUpStarSuccessWnd, the type of ColorAttributeUPWndInstance.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_UpStarSuccessIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Requesting UpStarSuccessWnd here rather than UIUpStarSuccessWnd keeps the
                // conversion aligned with this field.
                gen_to_be_invoked.UpStarSuccessIns = (UpStarSuccessWnd)translator.GetObject(L, 2, typeof(UpStarSuccessWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for GodBlessInfoIns, which takes a GodBlessInfoWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_GodBlessInfoIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to GodBlessInfoWnd and then stored.
                gen_to_be_invoked.GodBlessInfoIns = (GodBlessInfoWnd)translator.GetObject(L, 2, typeof(GodBlessInfoWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for CommonSuccessInstance, typed UICommonSuccessWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_CommonSuccessInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Failure anywhere on this line leaves CommonSuccessInstance as it was and reports
                // to Lua.
                gen_to_be_invoked.CommonSuccessInstance = (UICommonSuccessWnd)translator.GetObject(L, 2, typeof(UICommonSuccessWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for WanNengSuiPianIns, holding a WanNengSuiPianWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_WanNengSuiPianIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The conversion target WanNengSuiPianWnd matches the cast, so any object of that
                // type is accepted.
                gen_to_be_invoked.WanNengSuiPianIns = (WanNengSuiPianWnd)translator.GetObject(L, 2, typeof(WanNengSuiPianWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for TelvarelJieShuoMingIns, typed TelvarelJieShuoMingWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_TelvarelJieShuoMingIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Only this one member of the slot 1 receiver is assigned.
                gen_to_be_invoked.TelvarelJieShuoMingIns = (TelvarelJieShuoMingWnd)translator.GetObject(L, 2, typeof(TelvarelJieShuoMingWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for TrailRewardIns, whose declared type is TrilRewardWnd as spelled.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_TrailRewardIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // GetObject is asked for TrilRewardWnd, the spelling the field's type uses; the
                // member name's spelling differs and plays no part in the conversion.
                gen_to_be_invoked.TrailRewardIns = (TrilRewardWnd)translator.GetObject(L, 2, typeof(TrilRewardWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ReLingZangIns, typed ReLingZangWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ReLingZangIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Slot 2 must convert to ReLingZangWnd; otherwise the cast throws and the catch
                // raises a Lua error.
                gen_to_be_invoked.ReLingZangIns = (ReLingZangWnd)translator.GetObject(L, 2, typeof(ReLingZangWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for HeroBenifitIns, holding a UIHeroBenifitWnd as spelled.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_HeroBenifitIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The conversion uses UIHeroBenifitWnd, the same spelling as the declared type.
                gen_to_be_invoked.HeroBenifitIns = (UIHeroBenifitWnd)translator.GetObject(L, 2, typeof(UIHeroBenifitWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for OtherPlayerInfoMainIns, typed OtherPlayerInfoMainWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_OtherPlayerInfoMainIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Assignment targets the receiver from slot 1; the value from slot 2 is stored
                // unchanged apart from the cast.
                gen_to_be_invoked.OtherPlayerInfoMainIns = (OtherPlayerInfoMainWnd)translator.GetObject(L, 2, typeof(OtherPlayerInfoMainWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ItemSourceWndInstance, which accepts a UIItemSourceWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ItemSourceWndInstance(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to UIItemSourceWnd before the store.
                gen_to_be_invoked.ItemSourceWndInstance = (UIItemSourceWnd)translator.GetObject(L, 2, typeof(UIItemSourceWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for LingZangTipIns, typed UILingZangTipWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_LingZangTipIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // LingZangTipIns is separate from ReLingZangIns above, and this line assigns only
                // LingZangTipIns.
                gen_to_be_invoked.LingZangTipIns = (UILingZangTipWnd)translator.GetObject(L, 2, typeof(UILingZangTipWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ChatMainWndIns, holding a UIChatMainWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ChatMainWndIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The requested type UIChatMainWnd matches the declared field type.
                gen_to_be_invoked.ChatMainWndIns = (UIChatMainWnd)translator.GetObject(L, 2, typeof(UIChatMainWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for SmallChatWndIns, typed UISmallChatWnd. It is a separate member from
        /// ChatMainWndIns, with its own type.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_SmallChatWndIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // A UIChatMainWnd passed here fails the cast unless it also derives from
                // UISmallChatWnd.
                gen_to_be_invoked.SmallChatWndIns = (UISmallChatWnd)translator.GetObject(L, 2, typeof(UISmallChatWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for DailyMainTaskIns, which takes a UIDailyMainTaskWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_DailyMainTaskIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // The value is converted to UIDailyMainTaskWnd and stored on the receiver.
                gen_to_be_invoked.DailyMainTaskIns = (UIDailyMainTaskWnd)translator.GetObject(L, 2, typeof(UIDailyMainTaskWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for ReconnectConfirmWndIns, typed UIReconnectConfirmWnd.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ReconnectConfirmWndIns(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // As with the other setters, an exception here becomes a Lua error rather than
                // leaving the callback.
                gen_to_be_invoked.ReconnectConfirmWndIns = (UIReconnectConfirmWnd)translator.GetObject(L, 2, typeof(UIReconnectConfirmWnd));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for GuideControll, which holds a GuideController rather than a window type; the
        /// same slot 1 and slot 2 path applies.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_GuideControll(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // Conversion targets GuideController, the field's declared type.
                gen_to_be_invoked.GuideControll = (GuideController)translator.GetObject(L, 2, typeof(GuideController));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        return 0;
        }
        
        /// <summary>
        /// Setter for DialogGuideControll, typed UIDialogGuideController. It is distinct from
        /// GuideControll and from the GuideController type.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_DialogGuideControll(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                AllWndInstance gen_to_be_invoked = (AllWndInstance)translator.FastGetCSObj(L, 1);
                // GetObject is asked for UIDialogGuideController, so a GuideController value is
                // accepted only if it also derives from that type.
                gen_to_be_invoked.DialogGuideControll = (UIDialogGuideController)translator.GetObject(L, 2, typeof(UIDialogGuideController));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        // The final setter also returns 0, so Lua receives no results from the assignment.
        return 0;
        }
	}
}
