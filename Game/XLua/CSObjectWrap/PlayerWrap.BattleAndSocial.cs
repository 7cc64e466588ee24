/*
 * Lets Lua scripts call a set of Player instance methods covering combat sync, NPCs, digging and
 * treasure boxes, duels and arenas, friends, rankings and tower runs. Every static function here
 * has the lua_CSFunction shape. It finds the ObjectTranslator bound to the calling Lua state,
 * takes the Player from stack slot 1, and converts the remaining slots to the C# parameter types
 * in order. It then calls the matching Player method and returns 0, so Lua receives no results.
 * The translator is the only state these functions share, and each call looks it up again. An
 * exception raised while converting arguments or inside Player is caught and raised again as a Lua
 * error whose message starts with "c# exception:".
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
        /// Expects a colon call from Lua, player:OnSummonObject(list), so the Player sits in slot 1
        /// and the list in slot 2. Calling with a dot instead shifts every argument down one slot.
        /// MonoPInvokeCallback marks the method so that AOT builds such as IL2CPP can hand it to
        /// native Lua as a lua_CSFunction pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnSummonObject(IntPtr L)
        {
            // Each Lua state has its own translator, found here from L. Object references on the
            // stack only resolve through the translator of the state that pushed them.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 carries the object the Lua code called the method on, and the cast
                // assumes that object is a Player.
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    // GetObject converts slot 2 to List<SummonObjectInfo> through the translator.
                    // The explicit cast is needed because GetObject returns object.
                    System.Collections.Generic.List<SummonObjectInfo> _infoList = (System.Collections.Generic.List<SummonObjectInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<SummonObjectInfo>));
                    gen_to_be_invoked.OnSummonObject( _infoList );
                
                
                
                // Returning 0 tells Lua that nothing was pushed, so the Lua call evaluates to no
                // values.
                return 0;
            } catch (System.Exception gen_e) {
                // luaL_error raises a Lua error carrying the exception's ToString text, including
                // type, message and stack trace. The failure then surfaces in the Lua caller as a
                // script error rather than as a C# exception.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form: player:DoFireSkill(vo). Unlike the list wrappers, this one reads its argument
        /// with the generic translator.Get, which fills an out variable of the declared type
        /// instead of returning object for a cast.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DoFireSkill(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        FireSkillStruct _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.DoFireSkill( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same path as OnSummonObject but with SyncHPInfo elements: slot 2 becomes a
        /// List&lt;SyncHPInfo&gt; handed to Player.OnSyncHP, and no value goes back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnSyncHP(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);

            
            try {
                
                    System.Collections.Generic.List<SyncHPInfo> _infoList = (System.Collections.Generic.List<SyncHPInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<SyncHPInfo>));
                    gen_to_be_invoked.OnSyncHP( _infoList );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a single SyncHPInfo converted with translator.Get, so Lua passes one record here,
        /// whereas OnSyncHP expects a collection of them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DoSyncHP(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        SyncHPInfo _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.DoSyncHP( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads three arguments of different widths: slot 2 as an unsigned 64-bit integer, slot 3
        /// narrowed to short and slot 4 as a signed 64-bit integer. Arguments are taken by position
        /// only, so the Lua call must supply them in exactly this order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnSetAction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        ulong _actionType = LuaAPI.lua_touint64(L, 2);
                        
                    
                    
                        // The cast to short keeps only the low 16 bits with no range check, since
                        // C# casts are unchecked by default. For example, 40000 arrives as -25536
                        // (40000 - 65536).
                        short _actionCommond = (short)LuaAPI.xlua_tointeger(L, 3);
                        
                    
                    
                        long _idwho = LuaAPI.lua_toint64(L, 4);
                        
                    
                    gen_to_be_invoked.OnSetAction( _actionType, _actionCommond, _idwho );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The short command comes first here, so the OtherDetailProperty sits in slot 3 rather
        /// than slot 2 as in the single-record wrappers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnShowOtherDetail(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        short _commond = (short)LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    
                        // translator.Get fills _vo from slot 3 using the conversion the translator
                        // holds for OtherDetailProperty.
                        OtherDetailProperty _vo;translator.Get(L, 3, out _vo);
                    
                    
                    gen_to_be_invoked.OnShowOtherDetail( _commond, _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Converts slot 2 to an NPCProperty with translator.Get and passes it on; the Lua form is
        /// player:OnCreateNPC(npcInfo).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnCreateNPC(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        NPCProperty _npcInfo;translator.Get(L, 2, out _npcInfo);
                    
                    
                    gen_to_be_invoked.OnCreateNPC( _npcInfo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards one reward type value from slot 2 to Player.OnDigReward.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDigReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        // Narrowing int to sbyte keeps the low 8 bits: 200 arrives as -56 (200 -
                        // 256), and only -128 to 127 pass through unchanged.
                        sbyte _rewardType = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    gen_to_be_invoked.OnDigReward( _rewardType );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }








        
        /// <summary>
        /// The box id passes as a full int while the reward type uses the same sbyte narrowing as
        /// OnDigReward, and the two must come in that order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDigFriendBox(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        int _boxID = LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    
                        sbyte _rewardType = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                        
                    
                    gen_to_be_invoked.OnDigFriendBox( _boxID, _rewardType );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }




        
        /// <summary>
        /// The index keeps int width and the command is cut to short, so a command outside -32768
        /// to 32767 wraps instead of raising an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDigSpace(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        int _index = LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    
                        short _commond = (short)LuaAPI.xlua_tointeger(L, 3);
                        
                    
                    gen_to_be_invoked.OnDigSpace( _index, _commond );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Reads a single int from slot 2 and forwards it unchanged; xlua_tointeger already yields
        /// int, so no narrowing happens.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnOpenTreasureBox(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        int _itemID = LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    gen_to_be_invoked.OnOpenTreasureBox( _itemID );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Forwards one TreasureBoxProperty read with translator.Get from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnOneTreasureBox(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        TreasureBoxProperty _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnOneTreasureBox( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// The result code is narrowed to sbyte before the call, so Lua must pass a value within
        /// -128 to 127 for it to arrive as sent.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnRetApplyMsg(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        sbyte _retType = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    gen_to_be_invoked.OnRetApplyMsg( _retType );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes no arguments beyond the Player itself. Extra Lua arguments are ignored because
        /// only slot 1 is read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_KickTeamPlayer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    gen_to_be_invoked.KickTeamPlayer(  );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Reads one int asset id from slot 2 and hands it to Player.OnDelNPC.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDelNPC(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        int _assetID = LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    gen_to_be_invoked.OnDelNPC( _assetID );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same list conversion as OnSummonObject, here producing List&lt;TreasureEliteProperty&gt;
        /// from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnTreasureEliteList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    System.Collections.Generic.List<TreasureEliteProperty> _voList = (System.Collections.Generic.List<TreasureEliteProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<TreasureEliteProperty>));
                    gen_to_be_invoked.OnTreasureEliteList( _voList );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Both ids are read with lua_toint64, so values beyond the 32-bit range survive, unlike
        /// the xlua_tointeger reads elsewhere here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnChangeBattleHero(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        long _playerID = LuaAPI.lua_toint64(L, 2);
                        
                    
                    
                        long _heroID = LuaAPI.lua_toint64(L, 3);
                        
                    
                    gen_to_be_invoked.OnChangeBattleHero( _playerID, _heroID );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Converts slot 2 to List&lt;ActivityProperty&gt; and forwards it to the Player.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnActivityInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    System.Collections.Generic.List<ActivityProperty> _voList = (System.Collections.Generic.List<ActivityProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<ActivityProperty>));
                    gen_to_be_invoked.OnActivityInfo( _voList );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }




        
        /// <summary>
        /// Reads a PlayerBasePorperty record from slot 2; OnStartDuelReady takes the same type in
        /// the same slot.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDigPVP(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        PlayerBasePorperty _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnDigPVP( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Reads no arguments; the call only needs the Player in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnRequestReady(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    gen_to_be_invoked.OnRequestReady(  );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Slot 2 becomes a List&lt;DamageInfo&gt; through GetObject and the cast, then goes to
        /// Player.OnSpaceDamageList.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnSpaceDamageList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    System.Collections.Generic.List<DamageInfo> _damageList = (System.Collections.Generic.List<DamageInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<DamageInfo>));
                    gen_to_be_invoked.OnSpaceDamageList( _damageList );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads four arguments in fixed slots: two 64-bit ids in slots 2 and 3, a flag narrowed to
        /// sbyte in slot 4 and an int object id in slot 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnSetOtherFlag(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        long _OtherPlayerID = LuaAPI.lua_toint64(L, 2);
                        
                    
                    
                        long _hero = LuaAPI.lua_toint64(L, 3);
                        
                    
                    
                        // Values from -128 to 127 keep their value after the sbyte cast, but 256
                        // wraps to 0 because its low 8 bits are all zero.
                        sbyte _isOpen = (sbyte)LuaAPI.xlua_tointeger(L, 4);
                        
                    
                    
                        int _lockObjID = LuaAPI.xlua_tointeger(L, 5);
                        
                    
                    gen_to_be_invoked.OnSetOtherFlag( _OtherPlayerID, _hero, _isOpen, _lockObjID );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads two 64-bit ids, slot 2 then slot 3, and forwards them in that order to
        /// Player.OnWatchPlayer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnWatchPlayer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        long _watchID = LuaAPI.lua_toint64(L, 2);
                        
                    
                    
                        long _heroID = LuaAPI.lua_toint64(L, 3);
                        
                    
                    gen_to_be_invoked.OnWatchPlayer( _watchID, _heroID );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads a 64-bit player id from slot 2 and a state narrowed to sbyte from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnChangeBattlePlayerState(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        long _playerID = LuaAPI.lua_toint64(L, 2);
                        
                    
                    
                        sbyte _state = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                        
                    
                    gen_to_be_invoked.OnChangeBattlePlayerState( _playerID, _state );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The only string argument among these wrappers, read with lua_tostring from slot 2 and
        /// passed on as a C# string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnInviteDuel(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        string _another = LuaAPI.lua_tostring(L, 2);
                        
                    
                    gen_to_be_invoked.OnInviteDuel( _another );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Reads a PlayerBasePorperty through translator.Get, the same conversion OnDigPVP uses.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnStartDuelReady(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        PlayerBasePorperty _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnStartDuelReady( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads a single state value narrowed to sbyte, so 130 arrives as -126 (130 - 256).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDuelState(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        sbyte _connectState = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    gen_to_be_invoked.OnDuelState( _connectState );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Both the instance id and the winner id are 64-bit reads from slots 2 and 3. Because they
        /// share a type, swapping them in Lua would pass without any error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDuelResult(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        long _instanceID = LuaAPI.lua_toint64(L, 2);
                        
                    
                    
                        long _winnerID = LuaAPI.lua_toint64(L, 3);
                        
                    
                    gen_to_be_invoked.OnDuelResult( _instanceID, _winnerID );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Reads an ArenaFinishSpaceResult from slot 2 with translator.Get and forwards it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnArenaClearSpace(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        ArenaFinishSpaceResult _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnArenaClearSpace( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads a 64-bit id from slot 2, then an index narrowed to sbyte from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPlayMovment(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        long _playID = LuaAPI.lua_toint64(L, 2);
                        
                    
                    
                        sbyte _flagIndex = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                        
                    
                    gen_to_be_invoked.OnPlayMovment( _playID, _flagIndex );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Converts slot 2 to List&lt;BattleAttr&gt; and forwards it to Player.OnHeroAttribute.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnHeroAttribute(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    System.Collections.Generic.List<BattleAttr> _voList = (System.Collections.Generic.List<BattleAttr>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<BattleAttr>));
                    gen_to_be_invoked.OnHeroAttribute( _voList );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one BuffResult from slot 2 with translator.Get.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnChangeBuff(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        BuffResult _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnChangeBuff( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads a FriendBaseProperty from slot 2. OnSkyMonsterInviteApplyReply takes the same type
        /// in the same slot, and OnFriendListReply takes a list of it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnAddFriendApplyReply(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        FriendBaseProperty _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnAddFriendApplyReply( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		/// <summary>
		/// Uses the same marshalling as OnAddFriendApplyReply and differs only in which Player
		/// method receives the record.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnSkyMonsterInviteApplyReply(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        FriendBaseProperty _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnSkyMonsterInviteApplyReply( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }


        
        /// <summary>
        /// Slot 2 becomes a List&lt;FriendBaseProperty&gt;, the collection form of the record the
        /// two reply wrappers above read singly.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnFriendListReply(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    System.Collections.Generic.List<FriendBaseProperty> _voList = (System.Collections.Generic.List<FriendBaseProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<FriendBaseProperty>));
                    gen_to_be_invoked.OnFriendListReply( _voList );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// An argument-free call on the Player in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnRefreshFriendInfoReply(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    gen_to_be_invoked.OnRefreshFriendInfoReply(  );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The result code from slot 2 is narrowed to sbyte. The player id from slot 3 is read
        /// unsigned with lua_touint64, unlike the signed long ids used by the battle and duel
        /// wrappers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnNoticeFriendPlayerID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        sbyte _retType = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    
                        ulong _playerID = LuaAPI.lua_touint64(L, 3);
                        
                    
                    gen_to_be_invoked.OnNoticeFriendPlayerID( _retType, _playerID );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }



        
        /// <summary>
        /// This wrapper and the next three rank wrappers each read one record from slot 2 with
        /// translator.Get; this one produces a PlayerRankList.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPlayerRankInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        PlayerRankList _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnPlayerRankInfo( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Same shape as OnPlayerRankInfo, with a HeroRankList taken from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnHeroRankInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        HeroRankList _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnHeroRankInfo( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Same shape as OnPlayerRankInfo, with a PlayerBeastRankList taken from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPlayerBeastRankInfo(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        PlayerBeastRankList _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnPlayerBeastRankInfo( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Same shape as OnPlayerRankInfo, with a GlobalPlayerRankList taken from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnGlobalPlayerRank(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                        GlobalPlayerRankList _vo;translator.Get(L, 2, out _vo);
                    
                    
                    gen_to_be_invoked.OnGlobalPlayerRank( _vo );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }



        
        /// <summary>
        /// Reads a byte and two unsigned 32-bit values. The byte goes through lua_tonumber, which
        /// yields a double, rather than through an integer read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnFestivalReward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        // Casting the double to byte drops any fraction, so 3.7 becomes 3. Lua
                        // must pass an integer from 0 to 255, because C# gives an unchecked
                        // double-to-byte cast outside that range no defined result.
                        byte _ret = (byte)LuaAPI.lua_tonumber(L, 2);
                        
                    
                    
                        // xlua_touint reads slots 3 and 4 as uint, and begin and end are passed in
                        // that order.
                        uint _begin = LuaAPI.xlua_touint(L, 3);
                        
                    
                    
                        uint _end = LuaAPI.xlua_touint(L, 4);
                        
                    
                    gen_to_be_invoked.OnFestivalReward( _ret, _begin, _end );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Takes no arguments and forwards straight to Player.OnAccountDiable.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnAccountDiable(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    gen_to_be_invoked.OnAccountDiable(  );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }



        
        /// <summary>
        /// Mixes a scalar and a collection: the floor comes as an int from slot 2, and slot 3 is
        /// converted to List&lt;int&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnTowerSweep(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        int _floor = LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    
                        // GetObject builds the List<int> from whatever the Lua side passed in slot
                        // 3, and the cast supplies the static type.
                        System.Collections.Generic.List<int> _boxList = (System.Collections.Generic.List<int>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<int>));
                        
                    
                    gen_to_be_invoked.OnTowerSweep( _floor, _boxList );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Takes five arguments, the most of any wrapper here: a short command (slot 2), an int
        /// start time (slot 3), an sbyte index (slot 4), a List&lt;sbyte&gt; hero list (slot 5) and
        /// an int damage value (slot 6). Each slot has its own conversion, so the Lua call must
        /// keep this order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnFinishTowerSpace(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        short _commond = (short)LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    
                        int _startTime = LuaAPI.xlua_tointeger(L, 3);
                        
                    
                    
                        // The index keeps only 8 bits, so 127 passes as is while 128 becomes -128.
                        sbyte _index = (sbyte)LuaAPI.xlua_tointeger(L, 4);
                        
                    
                    
                        System.Collections.Generic.List<sbyte> _heroList = (System.Collections.Generic.List<sbyte>)translator.GetObject(L, 5, typeof(System.Collections.Generic.List<sbyte>));
                        
                    
                    
                        int _damageValue = LuaAPI.xlua_tointeger(L, 6);
                        
                    
                    gen_to_be_invoked.OnFinishTowerSpace( _commond, _startTime, _index, _heroList, _damageValue );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        
        /// <summary>
        /// Reads one index narrowed to sbyte from slot 2 and forwards it to Player.OnTowerDie.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnTowerDie(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            
            
            try {
                
                    
                    
                        sbyte _index = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                        
                    
                    gen_to_be_invoked.OnTowerDie( _index );
                    
                    
                    
                    
                    return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
    }
}
