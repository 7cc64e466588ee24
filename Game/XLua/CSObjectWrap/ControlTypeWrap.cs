    /*
     * Exposes the ControlType enum to Lua through xLua, so scripts can read each named value and
     * turn a number or a string into a ControlType. __Register runs once per Lua state. It first
     * sets up an empty instance side, since enum values carry no methods, getters or setters here.
     * It then fills a class table with every constant, the System.Type and the __CastFrom
     * function. __CastFrom is then called from Lua: it reads argument 1, pushes exactly one
     * ControlType, and returns 1, or raises a Lua error for an unknown name or a wrong argument
     * type. Both methods look up the ObjectTranslator that ObjectTranslatorPool keeps for the
     * state, so that translator must exist before either runs.
     */
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;
    using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

    namespace XLua.CSObjectWrap
    {
        /// <summary>
        /// Holds only static members and is never instantiated; its work is done by the
        /// registration call and the cast callback.
        /// </summary>
        public class ControlTypeWrap
        {
            /// <summary>
            /// Registration must keep this order: the object part begins and ends before the class
            /// part begins. Every RegisterObject and RegisterFunc call sits between
            /// BeginClassRegister and EndClassRegister, while the class table is being built.
            /// </summary>
            public static void __Register(RealStatePtr L)
            {
    			// The translator belongs to this Lua state, and it is what turns each boxed
    			// ControlType below into a Lua value.
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			// The four zero counts declare no instance metamethods, methods, getters or
    			// setters, because ControlType values expose nothing beyond their identity.
    			Utils.BeginObjectRegister(typeof(ControlType), L, translator, 0, 0, 0, 0, -1);
    			// Every hook is passed as null, so nothing beyond the defaults that Begin/End set
    			// up handles field lookups on a ControlType value.
    			Utils.EndObjectRegister(typeof(ControlType), L, translator, null, null,
    			    null, null, null);
    
    		    // The null creator means Lua cannot call the class to construct a value; values
    		    // come from the fields or from __CastFrom. The 61 equals the 59 enum constants
    		    // plus UnderlyingSystemType plus __CastFrom. If a constant is added below, keep
    		    // this count in step with the entries.
    		    Utils.BeginClassRegister(typeof(ControlType), L, null, 61, 0, 0);
    				// Each call stores one boxed enum value under its exact member name in the
    				// class table at CLS_IDX, so Lua reads it as a plain field of the class.
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DAILY_RESET", ControlType.TYPE_DAILY_RESET);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_SHOP_RESET", ControlType.TYPE_SHOP_RESET);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_ARENA_RESET", ControlType.TYPE_ARENA_RESET);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_GAIN_TILI", ControlType.TYPE_GAIN_TILI);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TRIAL_BEGIN", ControlType.TYPE_TRIAL_BEGIN);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_SPELLPOINT_RECOVER", ControlType.TYPE_SPELLPOINT_RECOVER);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TILI_RECOVER", ControlType.TYPE_TILI_RECOVER);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_CONTROL_PVP_COUNT", ControlType.TYPE_CONTROL_PVP_COUNT);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_ENERGY", ControlType.TYPE_ENERGY);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_BUY_JINGYING", ControlType.TYPE_BUY_JINGYING);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_BUY_SHOP", ControlType.TYPE_BUY_SHOP);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DRAW_CARD", ControlType.TYPE_DRAW_CARD);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DRAW_CARD_PUTONG_JINBI", ControlType.TYPE_DRAW_CARD_PUTONG_JINBI);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DRAW_CARD_PUTONG_YUANBAO", ControlType.TYPE_DRAW_CARD_PUTONG_YUANBAO);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DRAW_CARD_LINGQI_JINBI", ControlType.TYPE_DRAW_CARD_LINGQI_JINBI);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DRAW_CARD_LINGQI_YUANBAO", ControlType.TYPE_DRAW_CARD_LINGQI_YUANBAO);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_ACTIVE_SHOP", ControlType.TYPE_ACTIVE_SHOP);
    				// The stored key is the string exactly as written, so a name starting with a
    				// digit, like this one, can only be reached from Lua by indexing with the
    				// string, not by dotted field syntax.
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_7DAYS_REWARD", ControlType.TYPE_7DAYS_REWARD);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_OPEN_SPECIAL_SHOP", ControlType.TYPE_OPEN_SPECIAL_SHOP);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TREASURE_MAP", ControlType.TYPE_TREASURE_MAP);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TREASURE_BOX", ControlType.TYPE_TREASURE_BOX);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TREASURE_ELITE", ControlType.TYPE_TREASURE_ELITE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TREASURE_GUJI", ControlType.TYPE_TREASURE_GUJI);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_SET_FLOWER", ControlType.TYPE_SET_FLOWER);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_SET_EGG", ControlType.TYPE_SET_EGG);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_LINGZHEN", ControlType.TYPE_LINGZHEN);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_HEROFALL", ControlType.TYPE_HEROFALL);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_FRIEND_GETENERGY_COUNT", ControlType.TYPE_FRIEND_GETENERGY_COUNT);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_MONEY_EXCHANGE", ControlType.TYPE_MONEY_EXCHANGE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_GAIN_HERO", ControlType.TYPE_GAIN_HERO);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_LEVEL_UP_HERO", ControlType.TYPE_LEVEL_UP_HERO);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_LEVEL_UP_EQUIP", ControlType.TYPE_LEVEL_UP_EQUIP);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_NORMAL_BATTLE_CHALLENGE", ControlType.TYPE_NORMAL_BATTLE_CHALLENGE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_ELITE_BATTLE_CHALLENGE", ControlType.TYPE_ELITE_BATTLE_CHALLENGE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_SEND_ENERGY", ControlType.TYPE_SEND_ENERGY);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TREASURE_XUNBAOXIANG", ControlType.TYPE_TREASURE_XUNBAOXIANG);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TOTAL_TIME", ControlType.TYPE_TOTAL_TIME);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_BANK_EXCHANGE_COUNT", ControlType.TYPE_BANK_EXCHANGE_COUNT);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_BANKCRITE_GROUPID", ControlType.TYPE_BANKCRITE_GROUPID);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TOWER_RELIVE", ControlType.TYPE_TOWER_RELIVE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_FESTIVALSELF", ControlType.TYPE_FESTIVALSELF);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_EXPEDITION", ControlType.TYPE_EXPEDITION);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_SKY_MONSTER", ControlType.TYPE_SKY_MONSTER);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_BUY_EVIL", ControlType.TYPE_BUY_EVIL);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DAILYTASK_DAYACTIVE", ControlType.TYPE_DAILYTASK_DAYACTIVE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_DAILYTASK_WEEKACTIVE", ControlType.TYPE_DAILYTASK_WEEKACTIVE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_MONTHLY_RECHARGE_FIRST", ControlType.TYPE_MONTHLY_RECHARGE_FIRST);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_MONTHLY_RECHARGE_SECOND", ControlType.TYPE_MONTHLY_RECHARGE_SECOND);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_TREASURE_CD", ControlType.TYPE_TREASURE_CD);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_LUCKYWHEEL_SCORE", ControlType.TYPE_LUCKYWHEEL_SCORE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_ZHUZAIZHENGBA_HONOURAVATAR", ControlType.TYPE_ZHUZAIZHENGBA_HONOURAVATAR);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_GLOBAL_LEVEL", ControlType.TYPE_GLOBAL_LEVEL);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_SEVEN_BATTLE", ControlType.TYPE_SEVEN_BATTLE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TYPE_HOT_DRAW_CARD", ControlType.TYPE_HOT_DRAW_CARD);
    				// From here the names use a CONTROL_TYPE_ prefix instead of TYPE_. The key is
    				// whatever string is passed, so Lua must use this prefix to reach these five
    				// values.
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CONTROL_TYPE_ACCTIMEREWARD", ControlType.CONTROL_TYPE_ACCTIMEREWARD);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CONTROL_TYPE_ELEMENT_SCORE", ControlType.CONTROL_TYPE_ELEMENT_SCORE);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CONTROL_TYPE_ELEMENT_TASK", ControlType.CONTROL_TYPE_ELEMENT_TASK);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CONTROL_TYPE_GOD_MONSTER", ControlType.CONTROL_TYPE_GOD_MONSTER);
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CONTROL_TYPE_JIUGONGGE", ControlType.CONTROL_TYPE_JIUGONGGE);
    				// Not an enum member: this stores the System.Type object, so Lua can get at
    				// the CLR type itself, for example to pass it to APIs that take a Type.
    				Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ControlType));
    		        
    				
    			// Stored in the same class table as the constants, under the key "__CastFrom",
    			// pointing at the static callback below.
    			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
    		    // Closes the class table; anything registered after this call would not be part of
    		    // the class set up here.
    		    Utils.EndClassRegister(typeof(ControlType), L, translator);
            }
    
    		/// <summary>
    		/// Marks the static method as a native-to-managed callback, which AOT platforms such as
    		/// IL2CPP need in order to call it from Lua's C side.
    		/// </summary>
    		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    		static int __CastFrom(RealStatePtr L)
    		{
    		    // Looked up on every call rather than cached in a field, so the right translator
    		    // is used for whichever Lua state invokes the function.
    		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			// Only stack slot 1 is inspected, and any further arguments are ignored. With no
    			// argument at all, slot 1 reads as nil and falls to the final error branch.
    			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
    			if (lua_type == LuaTypes.LUA_TNUMBER)
    			{
    				// The number is cast with no check that it matches a declared member. A value
    				// with no matching constant still comes back as a ControlType holding that raw
    				// number, while the string path below rejects any unknown text.
    				translator.PushControlType(L, (ControlType)LuaAPI.xlua_tointeger(L, 1));
    			}
    			else if(lua_type == LuaTypes.LUA_TSTRING)
    			{
    				// Each branch is an exact, case-sensitive match of the whole string, tried in
    				// order until one hits. For example, "TYPE_SHOP_RESET" fails the first test,
    				// matches the second, and pushes ControlType.TYPE_SHOP_RESET. A lowercase
    				// "type_shop_reset" matches nothing and reaches the error at the end.
    				if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DAILY_RESET")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_DAILY_RESET); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_SHOP_RESET")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_SHOP_RESET); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_ARENA_RESET")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_ARENA_RESET); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_GAIN_TILI")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_GAIN_TILI); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TRIAL_BEGIN")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TRIAL_BEGIN); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_SPELLPOINT_RECOVER")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_SPELLPOINT_RECOVER); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TILI_RECOVER")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TILI_RECOVER); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_CONTROL_PVP_COUNT")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_CONTROL_PVP_COUNT); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_ENERGY")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_ENERGY); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_BUY_JINGYING")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_BUY_JINGYING); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_BUY_SHOP")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_BUY_SHOP); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DRAW_CARD")) 
    				{
    					// Since matching is exact, "TYPE_DRAW_CARD" here does not capture the
    					// longer TYPE_DRAW_CARD_... names that follow. Reordering these branches
    					// would not change any result.
    					translator.PushControlType(L, ControlType.TYPE_DRAW_CARD); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DRAW_CARD_PUTONG_JINBI")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_DRAW_CARD_PUTONG_JINBI); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DRAW_CARD_PUTONG_YUANBAO")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_DRAW_CARD_PUTONG_YUANBAO); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DRAW_CARD_LINGQI_JINBI")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_DRAW_CARD_LINGQI_JINBI); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DRAW_CARD_LINGQI_YUANBAO")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_DRAW_CARD_LINGQI_YUANBAO); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_ACTIVE_SHOP")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_ACTIVE_SHOP); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_7DAYS_REWARD")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_7DAYS_REWARD); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_OPEN_SPECIAL_SHOP")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_OPEN_SPECIAL_SHOP); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TREASURE_MAP")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TREASURE_MAP); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TREASURE_BOX")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TREASURE_BOX); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TREASURE_ELITE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TREASURE_ELITE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TREASURE_GUJI")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TREASURE_GUJI); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_SET_FLOWER")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_SET_FLOWER); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_SET_EGG")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_SET_EGG); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_LINGZHEN")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_LINGZHEN); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_HEROFALL")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_HEROFALL); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_FRIEND_GETENERGY_COUNT")) 
    				{
    					// Names deep in the chain cost more comparisons: this one is reached only
    					// after 28 failed tests, and the last name needs 59 in all.
    					translator.PushControlType(L, ControlType.TYPE_FRIEND_GETENERGY_COUNT); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_MONEY_EXCHANGE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_MONEY_EXCHANGE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_GAIN_HERO")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_GAIN_HERO); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_LEVEL_UP_HERO")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_LEVEL_UP_HERO); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_LEVEL_UP_EQUIP")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_LEVEL_UP_EQUIP); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_NORMAL_BATTLE_CHALLENGE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_NORMAL_BATTLE_CHALLENGE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_ELITE_BATTLE_CHALLENGE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_ELITE_BATTLE_CHALLENGE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_SEND_ENERGY")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_SEND_ENERGY); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TREASURE_XUNBAOXIANG")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TREASURE_XUNBAOXIANG); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TOTAL_TIME")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TOTAL_TIME); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_BANK_EXCHANGE_COUNT")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_BANK_EXCHANGE_COUNT); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_BANKCRITE_GROUPID")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_BANKCRITE_GROUPID); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TOWER_RELIVE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TOWER_RELIVE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_FESTIVALSELF")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_FESTIVALSELF); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_EXPEDITION")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_EXPEDITION); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_SKY_MONSTER")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_SKY_MONSTER); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_BUY_EVIL")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_BUY_EVIL); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DAILYTASK_DAYACTIVE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_DAILYTASK_DAYACTIVE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_DAILYTASK_WEEKACTIVE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_DAILYTASK_WEEKACTIVE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_MONTHLY_RECHARGE_FIRST")) 
    				{
    					// The FIRST and SECOND variants share their leading text but differ in
    					// suffix, so the exact comparison keeps them apart.
    					translator.PushControlType(L, ControlType.TYPE_MONTHLY_RECHARGE_FIRST); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_MONTHLY_RECHARGE_SECOND")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_MONTHLY_RECHARGE_SECOND); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_TREASURE_CD")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_TREASURE_CD); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_LUCKYWHEEL_SCORE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_LUCKYWHEEL_SCORE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_ZHUZAIZHENGBA_HONOURAVATAR")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_ZHUZAIZHENGBA_HONOURAVATAR); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_GLOBAL_LEVEL")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_GLOBAL_LEVEL); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_SEVEN_BATTLE")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_SEVEN_BATTLE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "TYPE_HOT_DRAW_CARD")) 
    				{
    					translator.PushControlType(L, ControlType.TYPE_HOT_DRAW_CARD); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "CONTROL_TYPE_ACCTIMEREWARD")) 
    				{
    					// The string must carry the full CONTROL_TYPE_ prefix; "ACCTIMEREWARD"
    					// alone matches no branch and raises the invalid-string error.
    					translator.PushControlType(L, ControlType.CONTROL_TYPE_ACCTIMEREWARD); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "CONTROL_TYPE_ELEMENT_SCORE")) 
    				{
    					translator.PushControlType(L, ControlType.CONTROL_TYPE_ELEMENT_SCORE); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "CONTROL_TYPE_ELEMENT_TASK")) 
    				{
    					translator.PushControlType(L, ControlType.CONTROL_TYPE_ELEMENT_TASK); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "CONTROL_TYPE_GOD_MONSTER")) 
    				{
    					translator.PushControlType(L, ControlType.CONTROL_TYPE_GOD_MONSTER); 
    				}
    				else if (LuaAPI.xlua_is_eq_str(L, 1, "CONTROL_TYPE_JIUGONGGE")) 
    				{
    					// Last accepted name. A new enum member needs its own branch here as well
    					// as a RegisterObject call above. Without the branch, a number cast still
    					// yields the new value, but its name string is rejected.
    					translator.PushControlType(L, ControlType.CONTROL_TYPE_JIUGONGGE); 
    				}
    				else 
    				{
    					// Raises a Lua error in the calling script for a string that matches no
    					// branch. The return only satisfies the int signature; no ControlType is
    					// pushed.
    					return LuaAPI.luaL_error(L, "invalid string for ControlType!");
    				}
    			}
    			else 
    			{
    				// Reached for any type other than number or string, such as nil, a table or a
    				// boolean. The LuaTypes name of the argument is appended to the message, for
    				// example LUA_TTABLE for a table.
    				return LuaAPI.luaL_error(L, "invalid lua type for ControlType! Expect number or string, got + " + lua_type);
    			}
    		
    		    // Tells Lua that exactly one result, the ControlType pushed by one of the branches
    		    // above, sits on the stack for the caller.
    		    return 1;
    		}
    	}
    }
