/*
 * Exposes a Player object's queries, lifecycle hooks and space-entry handlers to Lua scripts
 * through xLua. Each instance wrapper looks up the ObjectTranslator for the calling Lua state,
 * takes the Player from stack slot 1, reads the remaining arguments from the following slots,
 * forwards them to the matching Player member, pushes any result and returns how many values it
 * pushed. The static wrappers, marked with the _xlua_st_ suffix, have no Player receiver, so their
 * arguments start at slot 1. A constructor wrapper creates new Player objects for Lua. Every
 * wrapper catches C# exceptions and reports them to Lua as errors, so Lua code can handle a failed
 * call like any other Lua error. The wrappers keep no state of their own, and they leave the order
 * of calls entirely to the Lua caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public partial class PlayerWrap
    {
		/// <summary>
		/// The attribute registers the static method as a native lua_CSFunction callback, which
		/// ahead-of-time compiled platforms need before a managed method can be handed to the Lua
		/// runtime. Every wrapper in this class carries the same attribute for the same reason.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L)
		{
			// Translators are pooled per Lua state, so the lookup returns the translator that owns
			// this state's object references and type conversions.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
                // Only a stack that holds exactly one value is accepted. A call with any extra
                // argument, for example one that leaves two values on the stack, skips this block
                // and reaches the invalid-arguments error at the end of the method.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    
                    // The parameterless constructor is the only one exposed here. The new object
                    // is pushed through the translator, so Lua receives a reference to it and the
                    // call returns one value.
                    Player gen_ret = new Player();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch(Exception gen_e) {
                // The exception text, including its type and stack trace, is appended to the
                // prefix so the Lua error message shows where the C# side failed.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the stack shape did not match the accepted form above. No
            // constructor runs in that case.
            return LuaAPI.luaL_error(L, "invalid arguments to Player constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResValue(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // With Lua's colon call syntax, as in player:ResValue(t), the receiver sits in slot 1.
            // FastGetCSObj maps that userdata back to the C# object, and the cast then treats it
            // as a Player.
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The translator converts the Lua value in slot 2 into the ResValueType enum
                    // before the call.
                    ResValueType _type;translator.Get(L, 2, out _type);
                    
                        var gen_ret = gen_to_be_invoked.ResValue( _type );
                        // lua_pushint64 keeps all 64 bits of the long result. Pushing it as a
                        // plain Lua number could lose precision for large values.
                        LuaAPI.lua_pushint64(L, gen_ret);
                    
                    
                    
                    // The return value tells Lua how many results are on the stack, here the
                    // single resource value.
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBitFlag(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The flag category comes from slot 2 and the bit position from slot 3, and
                    // the two are forwarded together to GetBitFlag.
                    FlagType _type;translator.Get(L, 2, out _type);
                    // The cast to sbyte keeps only the low 8 bits in C#'s default unchecked
                    // context. For example, 5 stays 5, but 200 arrives as -56, so only positions
                    // from -128 to 127 reach GetBitFlag unchanged.
                    sbyte _index = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.GetBitFlag( _type, _index );
                        // The bool result becomes a Lua boolean, so Lua tests it directly instead
                        // of comparing it with a number.
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetFlag(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // GetFlag takes only the category, with no bit index, and its integer result
                    // is pushed back as a Lua integer.
                    FlagType _type;translator.Get(L, 2, out _type);
                    
                        var gen_ret = gen_to_be_invoked.GetFlag( _type );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetItem(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Item lookups are keyed by a plain integer type, not by an enum, so Lua
                    // passes the number directly.
                    int _type = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetItem( _type );
                        // The item object goes back through the translator as a reference, so Lua
                        // reads and changes the same C# object that GetItem returned.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetItemCount(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Uses the same integer key as GetItem, but the result is a count pushed as a
                    // Lua integer instead of an object.
                    int _type = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetItemCount( _type );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHero(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Heroes are looked up here by a 32-bit template ID. GetHeroByID below uses a
                    // 64-bit id read with lua_toint64, so the two lookups need different kinds of
                    // key.
                    int _templateID = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetHero( _templateID );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRebuyItem(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The battle-type enum in slot 2 decides which rebuy item GetRebuyItem
                    // returns.
                    MultiBattleType _mbType;translator.Get(L, 2, out _mbType);
                    
                        var gen_ret = gen_to_be_invoked.GetRebuyItem( _mbType );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroByID(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // lua_toint64 reads the full 64-bit id, so large ids reach GetHeroByID without
                    // losing precision.
                    long _id = LuaAPI.lua_toint64(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetHeroByID( _id );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMainHero(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    
                        // GetMainHero takes no arguments beyond the receiver, so any extra values
                        // Lua passes are ignored.
                        var gen_ret = gen_to_be_invoked.GetMainHero(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RandHeroTemplate(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    
                        // The integer that RandHeroTemplate produces is pushed straight to Lua as
                        // its result.
                        var gen_ret = gen_to_be_invoked.RandHeroTemplate(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroListByElement(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The list in slot 2 must be a C# List of HeroProperty that the translator can
                    // convert. GetObject asks for that exact type.
                    System.Collections.Generic.List<HeroProperty> _heroList = (System.Collections.Generic.List<HeroProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<HeroProperty>));
                    int _e = LuaAPI.xlua_tointeger(L, 3);
                    
                    // The list is passed by ref, so GetHeroListByElement may fill it or replace
                    // the reference, and the element filter in slot 3 goes with it.
                    gen_to_be_invoked.GetHeroListByElement( ref _heroList, _e );
                    // The variable is pushed back after the call, so Lua receives whatever list
                    // the method left in the ref variable, even when it is not the list Lua passed
                    // in.
                    translator.Push(L, _heroList);
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            // The argument count is read once, before any conversion, and it selects between the
            // two call forms below.
            int gen_param_count = LuaAPI.lua_gettop(L);
            try {
                
                
                // The three-value form is checked first: the receiver, a list the translator can
                // assign to List of HeroProperty, and a Lua number for the start index. A
                // non-numeric third value fails this test, and the two-value test that follows
                // cannot match it either.
                if(gen_param_count == 3&& (translator.Assignable<System.Collections.Generic.List<HeroProperty>>(L, 2)) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    System.Collections.Generic.List<HeroProperty> _heroList = (System.Collections.Generic.List<HeroProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<HeroProperty>));
                    int _qArrayStartIndex = LuaAPI.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.GetHeroList( ref _heroList, _qArrayStartIndex );
                    translator.Push(L, _heroList);
                    
                    
                    return 1;
                }
                // The two-value form covers a call with only the receiver and the list.
                if(gen_param_count == 2&& (translator.Assignable<System.Collections.Generic.List<HeroProperty>>(L, 2))) 
                {
                    System.Collections.Generic.List<HeroProperty> _heroList = (System.Collections.Generic.List<HeroProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<HeroProperty>));
                    
                    // With no start index supplied, 0 is used. For example,
                    // player:GetHeroList(list) behaves like player:GetHeroList(list, 0).
                    gen_to_be_invoked.GetHeroList( ref _heroList, 0 );
                    translator.Push(L, _heroList);
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither argument shape matched, for example with a wrong argument count
            // or a value that is not a HeroProperty list.
            return LuaAPI.luaL_error(L, "invalid arguments to Player.GetHeroList!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEquipList(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Takes the same list-plus-start-index arguments as the three-value form of
                    // GetHeroList, but without checking argument count or types first.
                    System.Collections.Generic.List<EquipProperty> _equipList = (System.Collections.Generic.List<EquipProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<EquipProperty>));
                    int _qArrayStartIndex = LuaAPI.xlua_tointeger(L, 3);
                    
                    // The ref list is handed back to Lua after the call, as in GetHeroList.
                    gen_to_be_invoked.GetEquipList( ref _equipList, _qArrayStartIndex );
                    translator.Push(L, _equipList);
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetChapter(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Chapters are looked up by a 32-bit template ID, and the chapter object goes
                    // back through the translator.
                    int _templateID = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetChapter( _templateID );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMail(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Mail ids are read as 64-bit values with lua_toint64, unlike the 32-bit
                    // template IDs used by GetChapter.
                    long _id = LuaAPI.lua_toint64(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetMail( _id );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetControlProperty(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The ControlType enum from slot 2 selects which control property object is
                    // returned.
                    ControlType _type;translator.Get(L, 2, out _type);
                    
                        var gen_ret = gen_to_be_invoked.GetControlProperty( _type );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCommonActivity(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The activity id is read as a 32-bit integer, and the activity object is
                    // pushed back by reference.
                    int _activityID = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetCommonActivity( _activityID );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEightDayProperty(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Same key shape as GetCommonActivity: an integer activity id in, an object
                    // out.
                    int _ActivityID = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetEightDayProperty( _ActivityID );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetDoubleRewardRate(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The DoubleRewardType enum from slot 2 selects the rate, which goes back to
                    // Lua as a plain integer.
                    DoubleRewardType _type;translator.Get(L, 2, out _type);
                    
                        var gen_ret = gen_to_be_invoked.GetDoubleRewardRate( _type );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetActivityRankValue(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The RankType enum from slot 2 selects the activity rank value, which comes
                    // back as an integer.
                    RankType _bt;translator.Get(L, 2, out _bt);
                    
                        var gen_ret = gen_to_be_invoked.GetActivityRankValue( _bt );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LocalShowPlayerID_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                    // LocalShowPlayerID takes no arguments, and its integer result is pushed as
                    // the single return value.
                    var gen_ret = Player.LocalShowPlayerID(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetShowPlayerID_xlua_st_(RealStatePtr L)
        {
            try {
                // With no receiver, the player id sits in slot 1. It is read as an unsigned 64-bit
                // value, so ids above the signed range stay intact.
                ulong _playerID = LuaAPI.lua_touint64(L, 1);
                
                    var gen_ret = Player.GetShowPlayerID( _playerID );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPlayerIDByShowID_xlua_st_(RealStatePtr L)
        {
            try {
                // This lookup runs the other way from GetShowPlayerID: an integer show ID goes in
                // and an unsigned 64-bit player id comes out, pushed with lua_pushuint64 to keep
                // every bit.
                int _showID = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = Player.GetPlayerIDByShowID( _showID );
                    LuaAPI.lua_pushuint64(L, gen_ret);
                
                
                
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartProperty(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The version is narrowed to 16 bits, so in the default unchecked context
                    // 70000 arrives as 4464 (70000 minus 65536). Values from 0 to 65535 pass
                    // through unchanged.
                    UInt16 _erPropVersion = (UInt16)LuaAPI.xlua_tointeger(L, 2);
                    // The stream object comes from slot 3, and StartProperty reads from it along
                    // with the version.
                    ViIStream _istream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                    
                    gen_to_be_invoked.StartProperty( _erPropVersion, _istream );
                    
                    
                    
                    // StartProperty returns nothing, so the wrapper reports zero results and Lua
                    // gets no value back.
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartInViewData(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // StartInViewData takes only a stream, which sits in slot 2 right after the
                    // receiver.
                    ViIStream _istream = (ViIStream)translator.GetObject(L, 2, typeof(ViIStream));
                    
                    gen_to_be_invoked.StartInViewData( _istream );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndProperty(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    
                    // EndProperty, PreStart, Start and End are forwarded with no arguments. The
                    // wrappers enforce no order among these calls, so any order they need must be
                    // kept by the Lua caller.
                    gen_to_be_invoked.EndProperty(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PreStart(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    
                    // PreStart is a plain forward with no return value, so the call returns zero
                    // values to Lua.
                    gen_to_be_invoked.PreStart(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Start(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Start takes no arguments, so nothing beyond the receiver is read from the
                    // stack.
                    gen_to_be_invoked.Start(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_End(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // End is forwarded the same way as Start, and its exceptions also surface as
                    // Lua errors.
                    gen_to_be_invoked.End(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPropertyUpdateStart(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The count arrives as a Lua number (a double) and is narrowed to byte. A
                    // fractional value is truncated toward zero, so 3.7 becomes 3.
                    byte _count = (byte)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.OnPropertyUpdateStart( _count );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPropertyUpdate(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The update type is read as a number and narrowed to byte in the same way as
                    // the count. The stream in slot 3 follows it into OnPropertyUpdate.
                    byte _type = (byte)LuaAPI.lua_tonumber(L, 2);
                    ViIStream _istream = (ViIStream)translator.GetObject(L, 3, typeof(ViIStream));
                    
                    gen_to_be_invoked.OnPropertyUpdate( _type, _istream );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPropertyUpdateEnd(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Reads its count the same way as OnPropertyUpdateStart. The three update
                    // wrappers do not check that their counts match one another.
                    byte _count = (byte)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.OnPropertyUpdateEnd( _count );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The position in slot 2 is converted by the translator into a ViVector3 value
                    // before OnEnterSpace runs.
                    ViVector3 _position;translator.Get(L, 2, out _position);
                    
                    gen_to_be_invoked.OnEnterSpace( _position );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnterSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // EnterSpace takes the old city id, a flag and the new city id from slots 2, 3
                    // and 4, in that order.
                    int _oldCityID = LuaAPI.xlua_tointeger(L, 2);
                    // lua_toboolean follows Lua truthiness: only nil and false give false. A Lua 0
                    // gives true, so a caller that passes 0 as "no" still sets _bNew.
                    bool _bNew = LuaAPI.lua_toboolean(L, 3);
                    int _newCityID = LuaAPI.xlua_tointeger(L, 4);
                    
                    gen_to_be_invoked.EnterSpace( _oldCityID, _bNew, _newCityID );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FillSpaceNPC(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // FillSpaceNPC gets two integers, an id from slot 2 and a template ID from
                    // slot 3, and passes them through in that order.
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    int _templateID = LuaAPI.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.FillSpaceNPC( _id, _templateID );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterGVESpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The battle space property in slot 2 is converted by the translator. The list
                    // of player strings is taken from slot 3.
                    BattleSpaceProperty _prop;translator.Get(L, 2, out _prop);
                    System.Collections.Generic.List<string> _players = (System.Collections.Generic.List<string>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<string>));
                    
                    gen_to_be_invoked.OnEnterGVESpace( _prop, _players );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterMultiBattleSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Same shape as OnEnterGVESpace, except that slot 3 must hold a List of
                    // OtherDetailProperty rather than a list of strings.
                    BattleSpaceProperty _prop;translator.Get(L, 2, out _prop);
                    System.Collections.Generic.List<OtherDetailProperty> _players = (System.Collections.Generic.List<OtherDetailProperty>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<OtherDetailProperty>));
                    
                    gen_to_be_invoked.OnEnterMultiBattleSpace( _prop, _players );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterTowerSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    BattleSpaceProperty _prop;translator.Get(L, 2, out _prop);
                    // Both arguments are converted with translator.Get: the battle space property
                    // from slot 2 and the tower info from slot 3.
                    TowerSpaceInfo _tower;translator.Get(L, 3, out _tower);
                    
                    gen_to_be_invoked.OnEnterTowerSpace( _prop, _tower );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterExpeditionSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    BattleSpaceProperty _prop;translator.Get(L, 2, out _prop);
                    // The hero list must be a List of HeroHP, and the skill id in slot 4 is read
                    // as a 32-bit integer.
                    System.Collections.Generic.List<HeroHP> _heroes = (System.Collections.Generic.List<HeroHP>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<HeroHP>));
                    int _higherPhySkillID = LuaAPI.xlua_tointeger(L, 4);
                    
                    gen_to_be_invoked.OnEnterExpeditionSpace( _prop, _heroes, _higherPhySkillID );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterBattleSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // This battle-space entry takes only the shared BattleSpaceProperty and no
                    // second argument.
                    BattleSpaceProperty _prop;translator.Get(L, 2, out _prop);
                    
                    gen_to_be_invoked.OnEnterBattleSpace( _prop );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterMainSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The main space uses its own MainSpaceProperty type, not the
                    // BattleSpaceProperty taken by the battle-space handlers above.
                    MainSpaceProperty _prop;translator.Get(L, 2, out _prop);
                    
                    gen_to_be_invoked.OnEnterMainSpace( _prop );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnExitSpace(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The template ID is read as an unsigned 32-bit value, unlike the signed
                    // template IDs used elsewhere in this class.
                    uint _templateID = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.OnExitSpace( _templateID );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnGMExec(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                // The command text comes from slot 2 and is handed to OnGMExec unchanged.
                string _cmd = LuaAPI.lua_tostring(L, 2);
                
                    var gen_ret = gen_to_be_invoked.OnGMExec( _cmd );
                    // The bool result of OnGMExec goes back to Lua as a boolean.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPosition(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    
                        // GetPosition takes no arguments, and its result goes through the
                        // translator's general Push so Lua receives it in the translator's
                        // representation for that type.
                        var gen_ret = gen_to_be_invoked.GetPosition(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateReqMoveTo(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The time delta arrives as a Lua double and is narrowed to float, so it loses
                    // any precision beyond single precision before UpdateReqMoveTo uses it.
                    float _timeDelta = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.UpdateReqMoveTo( _timeDelta );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
