/*
 * Forwards calls from Lua scripts into instance methods of Player, one static entry point per
 * method. Each entry point finds the ObjectTranslator for the calling Lua state and takes the
 * target Player from stack slot 1. It then reads the remaining arguments from slot 2 upward,
 * converting each to its C# parameter type, and calls the matching Player method once. On success
 * it returns 0, so Lua receives no results. An exception thrown while reading arguments or inside
 * the Player method is turned into a Lua error that carries the exception text. The entry points
 * share no state beyond the translator looked up on each call.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using LuaAPI = XLua.LuaDLL.Lua;
    public partial class PlayerWrap
    {
	
        
        /// <summary>
        /// The attribute lets the native Lua runtime call this static method through a function
        /// pointer on ahead-of-time platforms such as IL2CPP. That is why each entry point here is
        /// static, takes only the state pointer, and carries the attribute. Lua passes the Player
        /// first and then four values, so the arguments sit in slots 2 to 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnTowerFinal(System.IntPtr L) {
            
            // The translator is looked up from the state pointer on every call. It turns Lua
            // numbers, tables and userdata back into the C# objects used below.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the target Player, which is why the colon-call form is expected on the
            // Lua side. This lookup and cast run before the try, so a slot holding a different C#
            // type throws outside the catch. If the slot holds no C# object, the cast yields null
            // and the call inside the try then throws, which the catch does report to Lua.
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // xlua_tointeger reads the Lua number in slot 2 as a 32-bit int.
                    int gen_arg1 = LuaAPI.xlua_tointeger(L, 2);
                    // The cast to short keeps only the low 16 bits in the default unchecked
                    // context. For example, 40000 sent from Lua arrives as -25536, so the Lua side
                    // must stay within -32768 to 32767.
                    short gen_arg2 = (short)LuaAPI.xlua_tointeger(L, 3);
                    // The cast to sbyte keeps only the low 8 bits. A value of 130 arrives as -126,
                    // and 255 arrives as -1, so callers must stay within -128 to 127.
                    sbyte gen_arg3 = (sbyte)LuaAPI.xlua_tointeger(L, 4);
                    // GetObject with an explicit target type accepts a List<int> already living on
                    // the C# side, or a Lua table that the translator converts to one. A nil
                    // argument reaches OnTowerFinal as null.
                    System.Collections.Generic.List<int> _det = (System.Collections.Generic.List<int>)translator.GetObject(L, 5, typeof(System.Collections.Generic.List<int>));
                            
                    // Arguments are passed in stack order, so reordering them on the Lua side
                    // silently swaps their meaning rather than failing.
                    gen_to_be_invoked.OnTowerFinal( gen_arg1, gen_arg2, gen_arg3, _det );
                    
                    
                    
                    // Returning zero tells the Lua runtime that nothing was pushed, so the Lua
                    // call evaluates to no values.
                    return 0;
                
            } catch(System.Exception gen_e) {
                // luaL_error raises a Lua error whose message is the prefix followed by the
                // exception's ToString output, including its stack trace. Control leaves through
                // that Lua error, and the int only satisfies the delegate signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one argument after the Player: a list of BankRewardInfoProperty in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnBankExchange(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The list goes through the same typed GetObject conversion as the tower list,
                    // so a table or an existing C# list both work, and nil arrives as null.
                    System.Collections.Generic.List<BankRewardInfoProperty> _exchangeGiftID = (System.Collections.Generic.List<BankRewardInfoProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<BankRewardInfoProperty>));
                            
                    gen_to_be_invoked.OnBankExchange( _exchangeGiftID );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a single list argument in slot 2 and passes it on unchanged; no element is
        /// inspected here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnTreasureGetFriendBoxList(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // A wrong element type in a Lua table is handled by the translator's list
                    // conversion, not by this method. Any exception it throws is reported through
                    // the catch.
                    System.Collections.Generic.List<TreasureFriendBoxInfo> _treasureList = (System.Collections.Generic.List<TreasureFriendBoxInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<TreasureFriendBoxInfo>));
                            
                    gen_to_be_invoked.OnTreasureGetFriendBoxList( _treasureList );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Unlike the list wrappers, this one reads a single GlobalLevelProperty from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGetGlobalLevelInfo(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Get fills _info through the translator's typed conversion for
                    // GlobalLevelProperty, instead of casting the object returned by GetObject.
                    GlobalLevelProperty _info;translator.Get(L, 2, out _info);
                            
                    gen_to_be_invoked.OnGetGlobalLevelInfo( _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes one small integer after the Player and passes it to OnDominateStrength.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnDominateStrength(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Only the low 8 bits survive the cast. For example, a strength of 300 arrives
                    // as 44, so values must already fit in -128 to 127.
                    sbyte _strength = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                            
                    gen_to_be_invoked.OnDominateStrength( _strength );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as the strength wrapper: one sbyte argument in slot 2, forwarded to
        /// OnDominateStarup.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnDominateStarup(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // A level of 128 from Lua wraps to -128 here, because sbyte tops out at 127.
                    sbyte _level = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                            
                    gen_to_be_invoked.OnDominateStarup( _level );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads two sbyte values in order, position from slot 2 and the ok flag from slot 3, then
        /// forwards both.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnDominateActive(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _pos = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // Both values are narrowed independently, so each must fit the sbyte range on
                    // its own.
                    sbyte _ok = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                            
                    gen_to_be_invoked.OnDominateActive( _pos, _ok );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Accepts a whole list of DominateLingQiLevelUpProperty. The beast wrapper below takes a
        /// single element of the same type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnDominateLingQiAddExp(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Nil or a convertible Lua table are both accepted by the typed GetObject
                    // call; nil is forwarded as null.
                    System.Collections.Generic.List<DominateLingQiLevelUpProperty> _levelUpInfoList = (System.Collections.Generic.List<DominateLingQiLevelUpProperty>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<DominateLingQiLevelUpProperty>));
                            
                    gen_to_be_invoked.OnDominateLingQiAddExp( _levelUpInfoList );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one DominateLingQiLevelUpProperty rather than a list, even though the lingqi
        /// wrapper above uses the same property type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnDominateBeastAddExp(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // Get performs the typed conversion directly into the out variable, so no
                    // object cast is needed for this single value.
                    DominateLingQiLevelUpProperty _levelUpInfo;translator.Get(L, 2, out _levelUpInfo);
                            
                    gen_to_be_invoked.OnDominateBeastAddExp( _levelUpInfo );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one ExpeditionDetail read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnExpeditionInfo(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // As with the other Get calls, the translator decides how a Lua value is
                    // turned into ExpeditionDetail, and any failure surfaces through the catch.
                    ExpeditionDetail _ed;translator.Get(L, 2, out _ed);
                            
                    gen_to_be_invoked.OnExpeditionInfo( _ed );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Two sbyte indices: slot 2 becomes the first parameter and slot 3 the second, matching
        /// the order OnChangeExpedition declares.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnChangeExpedition(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _tindex = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // Swapping the two arguments on the Lua side would swap the indices without
                    // any error, because both have the same type.
                    sbyte _oindex = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                            
                    gen_to_be_invoked.OnChangeExpedition( _tindex, _oindex );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Combines a scalar and a list: the team index in slot 2 and a List&lt;sbyte&gt; of HP
        /// values in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnExpeditionSlotHP(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _teamIndex = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // The list's element type is sbyte, so the translator's conversion must
                    // produce values in that range for each element.
                    System.Collections.Generic.List<sbyte> _masterHPs = (System.Collections.Generic.List<sbyte>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<sbyte>));
                            
                    gen_to_be_invoked.OnExpeditionSlotHP( _teamIndex, _masterHPs );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads a string address, a port and an index from slots 2 to 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnRoomIP(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // lua_tostring returns null for nil. A Lua number in this slot is converted to
                    // its string form by the standard Lua conversion.
                    string _ip = LuaAPI.lua_tostring(L, 2);
                    // The cast to ushort keeps the low 16 bits, so 70000 arrives as 4464 and -1
                    // arrives as 65535. Ports must already be within 0 to 65535.
                    ushort _port = (ushort)LuaAPI.xlua_tointeger(L, 3);
                    // The index is read as a full int with no narrowing.
                    int _idx = LuaAPI.xlua_tointeger(L, 4);
                            
                    gen_to_be_invoked.OnRoomIP( _ip, _port, _idx );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a List&lt;MemberStateInfo&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGetFriendState(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // A Lua table or an existing C# list is accepted; nil becomes null before
                    // OnGetFriendState sees it.
                    System.Collections.Generic.List<MemberStateInfo> _infoList = (System.Collections.Generic.List<MemberStateInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<MemberStateInfo>));
                            
                    gen_to_be_invoked.OnGetFriendState( _infoList );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one GroupDetailInfo from slot 2 through the translator's typed Get.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGroupDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    GroupDetailInfo _info;translator.Get(L, 2, out _info);
                            
                    gen_to_be_invoked.OnGroupDetail( _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one sbyte reason code and passes it on unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnQuitGroup(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The narrowing cast means codes outside -128 to 127 wrap rather than fail, so
                    // 200 would arrive as -56.
                    sbyte _reason = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                            
                    gen_to_be_invoked.OnQuitGroup( _reason );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes three values of different widths: an sbyte feedback type, a 64-bit id and a name
        /// string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnInviteGroup(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _feedbackType = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // lua_toint64 reads the id as a 64-bit value, so ids beyond the int range are
                    // not cut to 32 bits as they would be by xlua_tointeger.
                    long _pID = LuaAPI.lua_toint64(L, 3);
                    // A nil name arrives as null rather than an empty string.
                    string _name = LuaAPI.lua_tostring(L, 4);
                            
                    gen_to_be_invoked.OnInviteGroup( _feedbackType, _pID, _name );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads an int id from slot 2 and an sbyte type from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnWaitMatchRoom(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    // Only the type is narrowed; the id keeps its full 32-bit range.
                    sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                            
                    gen_to_be_invoked.OnWaitMatchRoom( _id, _type );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one RoomDetailInfo read with the translator's typed Get.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnRoomDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    RoomDetailInfo _info;translator.Get(L, 2, out _info);
                            
                    gen_to_be_invoked.OnRoomDetail( _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Mixes a primitive with a converted object: the sbyte change type comes from slot 2 and
        /// the RoomMemberClient from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnRoomMemberChange(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // The member is converted only after the type has been read. A conversion
                    // failure here still goes to the catch, and OnRoomMemberChange is not called.
                    RoomMemberClient _member;translator.Get(L, 3, out _member);
                            
                    gen_to_be_invoked.OnRoomMemberChange( _type, _member );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads an sbyte error code from slot 2 and an int id from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnRoomError(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _errorCode = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // The id is read as a full int, so only the error code is subject to sbyte
                    // wrapping.
                    int _id = LuaAPI.xlua_tointeger(L, 3);
                            
                    gen_to_be_invoked.OnRoomError( _errorCode, _id );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one RollDetail from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnRollDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    RollDetail _info;translator.Get(L, 2, out _info);
                            
                    gen_to_be_invoked.OnRollDetail( _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a 64-bit player id in slot 2 and an sbyte flag in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGroupBattleFlag(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    long _pid = LuaAPI.lua_toint64(L, 2);
                    // The flag is narrowed to 8 bits, so it must fit -128 to 127.
                    sbyte _flag = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                            
                    gen_to_be_invoked.OnGroupBattleFlag( _pid, _flag );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same argument layout as the battle-flag wrapper: a 64-bit id in slot 2, then an sbyte
        /// type in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnAoyiPoint(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    long _pid = LuaAPI.lua_toint64(L, 2);
                    // A type of 129 would arrive as -127 after the narrowing cast.
                    sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 3);
                            
                    gen_to_be_invoked.OnAoyiPoint( _pid, _type );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes a single sbyte type from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnHotDrawCard(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                            
                    gen_to_be_invoked.OnHotDrawCard( _type );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one EightDayInfoPropertyList from slot 2 via the typed Get and forwards it to
        /// OnFesttivalEightDay.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnFesttivalEightDay(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    EightDayInfoPropertyList _inList;translator.Get(L, 2, out _inList);
                            
                    gen_to_be_invoked.OnFesttivalEightDay( _inList );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments beyond the Player. No slot after 1 is read, so any extra values Lua
        /// passes are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnFesttivalEightDayChange(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The call has no parameters, so the only failures reaching the catch come
                    // from OnFesttivalEightDayChange itself or from a null target.
                    gen_to_be_invoked.OnFesttivalEightDayChange(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads a single int result from slot 2 without narrowing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnFoundationData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    int _result = LuaAPI.xlua_tointeger(L, 2);
                            
                    gen_to_be_invoked.OnFoundationData( _result );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one CommonActivityDetail converted from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnCommonActivityInfo(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The translator's typed Get decides how a Lua table or userdata becomes
                    // CommonActivityDetail.
                    CommonActivityDetail _aInfo;translator.Get(L, 2, out _aInfo);
                            
                    gen_to_be_invoked.OnCommonActivityInfo( _aInfo );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one int id from slot 2 and passes it on unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnOperateActivityChange(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                            
                    gen_to_be_invoked.OnOperateActivityChange( _id );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads two strings from slots 2 and 3 and an sbyte from slot 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnPlayerRequestChargeList(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    string _bundleid = LuaAPI.lua_tostring(L, 2);
                    // Each string is read independently, so either can arrive as null when Lua
                    // passes nil.
                    string _chargeinfo = LuaAPI.lua_tostring(L, 3);
                    // Only the pay value is narrowed to 8 bits.
                    sbyte _pay = (sbyte)LuaAPI.xlua_tointeger(L, 4);
                            
                    gen_to_be_invoked.OnPlayerRequestChargeList( _bundleid, _chargeinfo, _pay );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Three arguments with mixed widths: an sbyte position in slot 2, an int id in slot 3 and
        /// an sbyte level in slot 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnInscriptionResonse(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _posIndex = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // The id sits between two sbyte values and keeps its full int range.
                    int _id = LuaAPI.xlua_tointeger(L, 3);
                    sbyte _level = (sbyte)LuaAPI.xlua_tointeger(L, 4);
                            
                    gen_to_be_invoked.OnInscriptionResonse( _posIndex, _id, _level );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one ZhuZaiZhengBaDailyInfo read via the typed Get.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnZhuZaiZhengBaDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    ZhuZaiZhengBaDailyInfo _info;translator.Get(L, 2, out _info);
                            
                    gen_to_be_invoked.OnZhuZaiZhengBaDetail( _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes an sbyte type in slot 2 and a List&lt;PlayerRank&gt; in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnZhuZaiZhengBaRank(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // The list is converted after the type is read. Nil arrives as null, and a Lua
                    // table is converted by the translator.
                    System.Collections.Generic.List<PlayerRank> _rankList = (System.Collections.Generic.List<PlayerRank>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<PlayerRank>));
                            
                    gen_to_be_invoked.OnZhuZaiZhengBaRank( _type, _rankList );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one DoubleRewardDetail from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnDoubleRewardDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    DoubleRewardDetail _tInfo;translator.Get(L, 2, out _tInfo);
                            
                    gen_to_be_invoked.OnDoubleRewardDetail( _tInfo );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same single-argument shape as the double-reward wrapper, reading a FestivalDropDetail.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnFestivalDropDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    FestivalDropDetail _tInfo;translator.Get(L, 2, out _tInfo);
                            
                    gen_to_be_invoked.OnFestivalDropDetail( _tInfo );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one list of 64-bit ids in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnSelfControlObject(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // The element type is long, so the translator's conversion must yield 64-bit
                    // values for each entry.
                    System.Collections.Generic.List<long> _pid = (System.Collections.Generic.List<long>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<long>));
                            
                    gen_to_be_invoked.OnSelfControlObject( _pid );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads a single sbyte type from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnResSyncGTData(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                            
                    gen_to_be_invoked.OnResSyncGTData( _type );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one 64-bit value from slot 2 and forwards it to OnServerOpenTime.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnServerOpenTime(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    // lua_toint64 keeps the full 64-bit range, so large time values are not
                    // truncated to 32 bits.
                    long _openTime = LuaAPI.lua_toint64(L, 2);
                            
                    gen_to_be_invoked.OnServerOpenTime( _openTime );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one VoiceInfo converted through the translator's typed Get.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnSendVoice(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    VoiceInfo _info;translator.Get(L, 2, out _info);
                            
                    gen_to_be_invoked.OnSendVoice( _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one LuckyWheelDetail from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnLuckyWheelDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    LuckyWheelDetail _inf;translator.Get(L, 2, out _inf);
                            
                    gen_to_be_invoked.OnLuckyWheelDetail( _inf );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one ZhuZaiZhengHonourAvatarInfo from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGetZhuZaiZhengHonourAvatar(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    ZhuZaiZhengHonourAvatarInfo _detail;translator.Get(L, 2, out _detail);
                            
                    gen_to_be_invoked.OnGetZhuZaiZhengHonourAvatar( _detail );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one GlobalPlayerBriefProperty from slot 2 and passes it to OnSkyMonsterNotice.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnSkyMonsterNotice(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    GlobalPlayerBriefProperty _brief;translator.Get(L, 2, out _brief);
                            
                    gen_to_be_invoked.OnSkyMonsterNotice( _brief );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one SevenBattleDetail from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnSevenBattleDetail(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    SevenBattleDetail _info;translator.Get(L, 2, out _info);
                            
                    gen_to_be_invoked.OnSevenBattleDetail( _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes an sbyte group number in slot 2 and a SevenBattleGroup in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnUpdateSevenBattleGroup(System.IntPtr L) {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Player gen_to_be_invoked = (Player)translator.FastGetCSObj(L, 1);
            try {
                
                    sbyte _group = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    // The group is read first. If converting slot 3 throws, the catch reports it
                    // and OnUpdateSevenBattleGroup is not called.
                    SevenBattleGroup _info;translator.Get(L, 3, out _info);
                            
                    gen_to_be_invoked.OnUpdateSevenBattleGroup( _group, _info );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
		
		
    }
}
