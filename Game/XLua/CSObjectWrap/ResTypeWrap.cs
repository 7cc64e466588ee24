/*
 * Exposes the ResType enum to Lua in two directions. __Register builds the class table: every
 * named ResType constant under its own name, the System.Type under UnderlyingSystemType, and the
 * __CastFrom function. __CastFrom is the reverse path, taking a Lua value from the first stack
 * slot and pushing the matching ResType. Numbers convert directly, strings are looked up by exact
 * name, and anything else raises a Lua error. Both methods fetch the translator for the same Lua
 * state, so registration and casting share whatever that translator keeps for this state.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class ResTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
            // The translator is found per Lua state, so a wrapper registered on one state has no
            // effect on another.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(ResType);
			// Zero methods, getters and setters are declared for ResType instances; the later
			// nulls in EndObjectRegister match these zero counts.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 56 equals the 54 ResType constants registered below, plus UnderlyingSystemType, plus
		    // __CastFrom. The three counts have to move together when a constant is added or
		    // removed.
		    Utils.BeginClassRegister(type, L, null, 56, 0, 0);
			
			// Each key string becomes the field name Lua reads, for example ResType.T_NPC on the
			// Lua side. The same strings are repeated in __CastFrom, so a name changed here but
			// not there leaves the field readable while the string cast fails.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ConfigData", ResType.T_ConfigData);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_NPC", ResType.T_NPC);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Player", ResType.T_Player);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_DynamicScenePrefab", ResType.T_DynamicScenePrefab);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SkillEffect", ResType.T_SkillEffect);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_EventSoundAgent", ResType.T_EventSoundAgent);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_PlayerWeapon", ResType.T_PlayerWeapon);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_DynamicUIPrefab", ResType.T_DynamicUIPrefab);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIDynamicTexture", ResType.T_UIDynamicTexture);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Skill_AttackObject", ResType.T_Skill_AttackObject);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Skill_LogicObject", ResType.T_Skill_LogicObject);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Movie", ResType.T_Movie);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_DropItem", ResType.T_DropItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIWnd", ResType.T_UIWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Trigger", ResType.T_Trigger);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Music", ResType.T_Music);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_EffectSound", ResType.T_EffectSound);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UISound", ResType.T_UISound);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SceneSound", ResType.T_SceneSound);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_CharacterBasic", ResType.T_CharacterBasic);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_EventSoundSource", ResType.T_EventSoundSource);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ObjectEffectSoundSource", ResType.T_ObjectEffectSoundSource);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_MusicSource", ResType.T_MusicSource);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_NPCResources", ResType.T_NPCResources);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_PlayerResources", ResType.T_PlayerResources);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SceneResources", ResType.T_SceneResources);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UICommonRes", ResType.T_UICommonRes);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ShaderLib", ResType.T_ShaderLib);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_CharacterContorller", ResType.T_Inner_CharacterContorller);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_SkillPrimaryController", ResType.T_Inner_SkillPrimaryController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_SkillAttackObject", ResType.T_Inner_SkillAttackObject);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_BuffController", ResType.T_Inner_BuffController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_AIController", ResType.T_Inner_AIController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_SkillShowController", ResType.T_Inner_SkillShowController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_MovieController", ResType.T_Inner_MovieController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_LevelMainLogicController", ResType.T_Inner_LevelMainLogicController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_AIMainDispatcher", ResType.T_Inner_AIMainDispatcher);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Scene", ResType.T_Scene);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_VIB", ResType.T_VIB);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ShowModel", ResType.T_ShowModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SkinTex", ResType.T_SkinTex);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_JewelryItem", ResType.T_JewelryItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_RoleMainController", ResType.T_RoleMainController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_MovieModel", ResType.T_MovieModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_MountModel", ResType.T_MountModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_RiderModel", ResType.T_RiderModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_CityEntity", ResType.T_CityEntity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIShowModel", ResType.T_UIShowModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIAtlasTex", ResType.T_UIAtlasTex);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_LuaEncryCode", ResType.T_LuaEncryCode);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIEffect", ResType.T_UIEffect);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_BattleEntity", ResType.T_BattleEntity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_HeroCityGuardian", ResType.T_HeroCityGuardian);
			// Last of the 54 constants. The spelling of this key is what Lua must use, both as a
			// field name and as a __CastFrom string.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UnkownType", ResType.T_UnkownType);
			
			// Stores the System.Type itself, so Lua code can reach the C# type object from the
			// same table as the constants.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ResType));
			
			
			// Puts __CastFrom in the class table, so Lua can convert a number or a name into a
			// ResType.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            // Closes the class registration opened above. All constants and the function must be
            // added between the Begin and End calls.
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Needed so this static method can serve as a native Lua callback under ahead-of-time
		/// compilation. It follows the Lua C function rule of returning how many values it pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only the first argument is examined; any extra arguments are ignored. Its Lua type
            // alone picks the branch.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
                // The integer is cast straight to ResType with no check against the named
                // constants. An out-of-range number still produces a ResType value, and execution
                // continues to the final return 1.
                translator.PushResType(L, (ResType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
                // The name tests run in declaration order, up to 54 in the worst case. Each test
                // needs an exact match, so the order does not change which branch wins.
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_ConfigData"))
				{
					translator.PushResType(L, ResType.T_ConfigData);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_NPC"))
				{
					translator.PushResType(L, ResType.T_NPC);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Player"))
				{
					translator.PushResType(L, ResType.T_Player);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_DynamicScenePrefab"))
				{
					translator.PushResType(L, ResType.T_DynamicScenePrefab);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_SkillEffect"))
				{
					translator.PushResType(L, ResType.T_SkillEffect);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_EventSoundAgent"))
				{
					translator.PushResType(L, ResType.T_EventSoundAgent);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_PlayerWeapon"))
				{
					translator.PushResType(L, ResType.T_PlayerWeapon);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_DynamicUIPrefab"))
				{
					translator.PushResType(L, ResType.T_DynamicUIPrefab);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UIDynamicTexture"))
				{
					translator.PushResType(L, ResType.T_UIDynamicTexture);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Skill_AttackObject"))
				{
					translator.PushResType(L, ResType.T_Skill_AttackObject);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Skill_LogicObject"))
				{
					translator.PushResType(L, ResType.T_Skill_LogicObject);
					return 1;
				}
                // "T_MovieModel" does not match here, because the comparison is full equality and
                // not a prefix check. It is picked up by its own branch further down.
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Movie"))
				{
					translator.PushResType(L, ResType.T_Movie);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_DropItem"))
				{
					translator.PushResType(L, ResType.T_DropItem);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UIWnd"))
				{
					translator.PushResType(L, ResType.T_UIWnd);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Trigger"))
				{
					translator.PushResType(L, ResType.T_Trigger);
					return 1;
				}
                // The same exact-match rule keeps "T_MusicSource" from being taken as "T_Music".
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Music"))
				{
					translator.PushResType(L, ResType.T_Music);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_EffectSound"))
				{
					translator.PushResType(L, ResType.T_EffectSound);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UISound"))
				{
					translator.PushResType(L, ResType.T_UISound);
					return 1;
				}
                // "T_SceneSound" and "T_SceneResources" each fall past this and the "T_Scene" test
                // to their own entries.
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_SceneSound"))
				{
					translator.PushResType(L, ResType.T_SceneSound);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_CharacterBasic"))
				{
					translator.PushResType(L, ResType.T_CharacterBasic);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_EventSoundSource"))
				{
					translator.PushResType(L, ResType.T_EventSoundSource);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_ObjectEffectSoundSource"))
				{
					translator.PushResType(L, ResType.T_ObjectEffectSoundSource);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_MusicSource"))
				{
					translator.PushResType(L, ResType.T_MusicSource);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_NPCResources"))
				{
					translator.PushResType(L, ResType.T_NPCResources);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_PlayerResources"))
				{
					translator.PushResType(L, ResType.T_PlayerResources);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_SceneResources"))
				{
					translator.PushResType(L, ResType.T_SceneResources);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UICommonRes"))
				{
					translator.PushResType(L, ResType.T_UICommonRes);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_ShaderLib"))
				{
					translator.PushResType(L, ResType.T_ShaderLib);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_CharacterContorller"))
				{
					translator.PushResType(L, ResType.T_Inner_CharacterContorller);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_SkillPrimaryController"))
				{
					translator.PushResType(L, ResType.T_Inner_SkillPrimaryController);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_SkillAttackObject"))
				{
					translator.PushResType(L, ResType.T_Inner_SkillAttackObject);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_BuffController"))
				{
					translator.PushResType(L, ResType.T_Inner_BuffController);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_AIController"))
				{
					translator.PushResType(L, ResType.T_Inner_AIController);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_SkillShowController"))
				{
					translator.PushResType(L, ResType.T_Inner_SkillShowController);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_MovieController"))
				{
					translator.PushResType(L, ResType.T_Inner_MovieController);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_LevelMainLogicController"))
				{
					translator.PushResType(L, ResType.T_Inner_LevelMainLogicController);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Inner_AIMainDispatcher"))
				{
					translator.PushResType(L, ResType.T_Inner_AIMainDispatcher);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_Scene"))
				{
					translator.PushResType(L, ResType.T_Scene);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_VIB"))
				{
					translator.PushResType(L, ResType.T_VIB);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_ShowModel"))
				{
					translator.PushResType(L, ResType.T_ShowModel);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_SkinTex"))
				{
					translator.PushResType(L, ResType.T_SkinTex);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_JewelryItem"))
				{
					translator.PushResType(L, ResType.T_JewelryItem);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_RoleMainController"))
				{
					translator.PushResType(L, ResType.T_RoleMainController);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_MovieModel"))
				{
					translator.PushResType(L, ResType.T_MovieModel);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_MountModel"))
				{
					translator.PushResType(L, ResType.T_MountModel);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_RiderModel"))
				{
					translator.PushResType(L, ResType.T_RiderModel);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_CityEntity"))
				{
					translator.PushResType(L, ResType.T_CityEntity);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UIShowModel"))
				{
					translator.PushResType(L, ResType.T_UIShowModel);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UIAtlasTex"))
				{
					translator.PushResType(L, ResType.T_UIAtlasTex);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_LuaEncryCode"))
				{
					translator.PushResType(L, ResType.T_LuaEncryCode);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UIEffect"))
				{
					translator.PushResType(L, ResType.T_UIEffect);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_BattleEntity"))
				{
					translator.PushResType(L, ResType.T_BattleEntity);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_HeroCityGuardian"))
				{
					translator.PushResType(L, ResType.T_HeroCityGuardian);
					return 1;
				}
                // The final name test. A string that fails it, and every test above, goes to the
                // error that follows.
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UnkownType"))
				{
					translator.PushResType(L, ResType.T_UnkownType);
					return 1;
				}
				
				// Raises a Lua error for any string outside the 54 names, such as "3", "t_npc" or
				// an empty string.
				return LuaAPI.luaL_error(L, "invalid string for ResType!");
			}
			else
			{
				// Covers nil, booleans, tables, functions and userdata. The message appends the
				// LuaTypes name, for example LUA_TBOOLEAN for true.
				return LuaAPI.luaL_error(L, "invalid lua type for ResType! Expect number or string, got + " + lua_type);
			}
			
            // Only the numeric branch reaches this line. It reports the single ResType pushed
            // there.
            return 1;
        }
    }
}
