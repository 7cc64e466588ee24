using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Exposes ResType to Lua as named constants plus a __CastFrom converter that turns a number or
    /// a name into a ResType. No instance members are exposed.
    /// </summary>
    public class ResTypeWrap 
    {
        /// <summary>
        /// Must be called once for each Lua state before scripts use ResType. The constants are
        /// registered through that state's own translator, found from L.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // The translator belongs to this Lua state. Values pushed here are only valid within
            // L.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(ResType);
			// Every count is zero because ResType exposes no instance methods, properties or
			// metamethods to Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 56 class fields are reserved: 54 ResType constants, plus UnderlyingSystemType and
		    // __CastFrom. Adding a constant below without raising this count leaves the reserved
		    // size short.
		    Utils.BeginClassRegister(type, L, null, 56, 0, 0);
			
			// Each constant is boxed to object so that Lua holds a real ResType. Scripts can pass
			// it back to C# methods that take a ResType without an integer conversion.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ConfigData", (object)ResType.T_ConfigData);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_NPC", (object)ResType.T_NPC);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Player", (object)ResType.T_Player);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_DynamicScenePrefab", (object)ResType.T_DynamicScenePrefab);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SkillEffect", (object)ResType.T_SkillEffect);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_EventSoundAgent", (object)ResType.T_EventSoundAgent);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_PlayerWeapon", (object)ResType.T_PlayerWeapon);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_DynamicUIPrefab", (object)ResType.T_DynamicUIPrefab);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIDynamicTexture", (object)ResType.T_UIDynamicTexture);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Skill_AttackObject", (object)ResType.T_Skill_AttackObject);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Skill_LogicObject", (object)ResType.T_Skill_LogicObject);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Movie", (object)ResType.T_Movie);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_DropItem", (object)ResType.T_DropItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIWnd", (object)ResType.T_UIWnd);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Trigger", (object)ResType.T_Trigger);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Music", (object)ResType.T_Music);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_EffectSound", (object)ResType.T_EffectSound);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UISound", (object)ResType.T_UISound);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SceneSound", (object)ResType.T_SceneSound);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_CharacterBasic", (object)ResType.T_CharacterBasic);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_EventSoundSource", (object)ResType.T_EventSoundSource);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ObjectEffectSoundSource", (object)ResType.T_ObjectEffectSoundSource);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_MusicSource", (object)ResType.T_MusicSource);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_NPCResources", (object)ResType.T_NPCResources);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_PlayerResources", (object)ResType.T_PlayerResources);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SceneResources", (object)ResType.T_SceneResources);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UICommonRes", (object)ResType.T_UICommonRes);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ShaderLib", (object)ResType.T_ShaderLib);
			// The name T_Inner_CharacterContorller is spelled as the enum member spells it. The
			// string branch of __CastFrom matches only this exact spelling.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_CharacterContorller", (object)ResType.T_Inner_CharacterContorller);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_SkillPrimaryController", (object)ResType.T_Inner_SkillPrimaryController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_SkillAttackObject", (object)ResType.T_Inner_SkillAttackObject);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_BuffController", (object)ResType.T_Inner_BuffController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_AIController", (object)ResType.T_Inner_AIController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_SkillShowController", (object)ResType.T_Inner_SkillShowController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_MovieController", (object)ResType.T_Inner_MovieController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_LevelMainLogicController", (object)ResType.T_Inner_LevelMainLogicController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Inner_AIMainDispatcher", (object)ResType.T_Inner_AIMainDispatcher);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_Scene", (object)ResType.T_Scene);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_VIB", (object)ResType.T_VIB);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_ShowModel", (object)ResType.T_ShowModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_SkinTex", (object)ResType.T_SkinTex);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_JewelryItem", (object)ResType.T_JewelryItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_RoleMainController", (object)ResType.T_RoleMainController);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_MovieModel", (object)ResType.T_MovieModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_MountModel", (object)ResType.T_MountModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_RiderModel", (object)ResType.T_RiderModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_CityEntity", (object)ResType.T_CityEntity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIShowModel", (object)ResType.T_UIShowModel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIAtlasTex", (object)ResType.T_UIAtlasTex);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_LuaEncryCode", (object)ResType.T_LuaEncryCode);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UIEffect", (object)ResType.T_UIEffect);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_BattleEntity", (object)ResType.T_BattleEntity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_HeroCityGuardian", (object)ResType.T_HeroCityGuardian);
			// T_UnkownType is also the enum's own spelling. Scripts must write it exactly like
			// this.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "T_UnkownType", (object)ResType.T_UnkownType);
			
			// Gives scripts the System.Type object for ResType alongside the constants.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ResType));
			
			
			// Registered under the class table so scripts can call ResType.__CastFrom(x) with
			// either a number or a member name.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Marks the method as a native Lua callback. Ahead-of-time compiled platforms need this to
		/// call a static C# method from native code.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			// A Lua number is taken as the integer behind the enum and cast without validation. An
			// unnamed value, for example -1 or 1000, still produces a ResType.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
                // No name lookup happens on this path, so callers that need a known member must
                // check the value themselves.
                translator.PushResType(L, (ResType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
                // The string is tested against each member name in declaration order, exactly and
                // case-sensitively. The first match pushes its value and returns one result.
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
                // This is the last name checked. An unmatched string falls through to the error
                // below.
                if(LuaAPI.xlua_is_eq_str(L, 1, "T_UnkownType"))
				{
					translator.PushResType(L, ResType.T_UnkownType);
					return 1;
				}
				
				// An empty string, different casing or a misspelled name all raise this Lua error.
				// luaL_error does not return normally, so the return only satisfies the compiler.
				return LuaAPI.luaL_error(L, "invalid string for ResType!");
			}
			else
			{
				// Reached for any argument that is neither a number nor a string, including a
				// missing argument (nil). The Lua type is appended to the message.
				return LuaAPI.luaL_error(L, "invalid lua type for ResType! Expect number or string, got + " + lua_type);
			}
			
            // Only the numeric cast reaches here. It returns the count of the single pushed value.
            return 1;
        }
    }
}
