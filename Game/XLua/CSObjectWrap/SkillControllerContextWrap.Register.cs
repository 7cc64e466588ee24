/*
 * Builds the Lua-side view of SkillControllerContext for XLua by filling the lookup tables that
 * Lua uses when a script touches an instance of the type or the type itself. The object phase,
 * bracketed by BeginObjectRegister and EndObjectRegister, binds 275 instance methods, 58 property
 * getters and 27 setters to this class's _m_, _g_get_ and _s_set_ callbacks. The class phase then
 * binds 9 static functions, 20 static values, one static property with a getter and a setter, and
 * the constructor callback. Both phases share one ObjectTranslator found for the state. Each phase
 * works through stack-relative slots, so the two must run one after the other and must not
 * overlap.
 */
using XLua;
using System;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public partial class SkillControllerContextWrap
    {
        /// <summary>
        /// Runs once per state for this type and returns nothing. Each Begin call pushes working
        /// tables and its matching End call consumes them, so every registration below must stay
        /// between its own Begin and End, and each Begin must stay paired with its End. An
        /// unbalanced pair would shift the stack under every later registration.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Find is keyed by the state handle, so each Lua state gets the translator bound to
			// it. The same instance goes to both phases and to every RegisterObject call, which
			// needs it to turn C# values into Lua values.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// This one Type object keys both the instance tables and the class table, so both
			// phases register under the same type. It is also the value exposed as
			// UnderlyingSystemType near the end.
			System.Type type = typeof(SkillControllerContext);
			// The numbers after the translator size the tables about to be filled: zero
			// metamethods, then 275 methods, 58 getters and 27 setters. These match, one for one,
			// the METHOD_IDX, GETTER_IDX and SETTER_IDX registrations that follow. When a binding
			// is added or removed, the matching count should change with it.
			Utils.BeginObjectRegister(type, L, translator, 0, 275, 58, 27, -1);
			
			// Each entry puts a Lua-visible name and a callback into the method table that the
			// Begin call pushed. A script calls the method by exactly this string, with colon
			// syntax on an instance. The string is never checked against the C# method, so editing
			// it still compiles but breaks any script that uses the old name. Names in one table
			// must be distinct, because a repeated name would replace the earlier entry.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillerDisableSyncBossCameraPositionAction", _m_SkillerDisableSyncBossCameraPositionAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillerEnableSyncBossCameraPositionAction", _m_SkillerEnableSyncBossCameraPositionAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillerIsLocalRemoteSlave", _m_SkillerIsLocalRemoteSlave);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenerateShareDataKey", _m_GenerateShareDataKey);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillSetTimeProgress", _m_SkillSetTimeProgress);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillStopTimeProgress", _m_SkillStopTimeProgress);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryLastHurter", _m_QueryLastHurter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsManualControlMode", _m_IsManualControlMode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryOwnedSummonCount", _m_QueryOwnedSummonCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryOwnedSummonID", _m_QueryOwnedSummonID);
			// Several entries come in pairs whose names differ only in Enable and Disable. Each
			// half is its own table slot, so renaming or dropping one half leaves the other still
			// callable from Lua.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableMasterAvailableToEnemyCamp", _m_DisableMasterAvailableToEnemyCamp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableMasterAvailableToEnemyCamp", _m_EnableMasterAvailableToEnemyCamp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableMasterAvailableToOwnerCamp", _m_DisableMasterAvailableToOwnerCamp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableMasterAvailableToOwnerCamp", _m_EnableMasterAvailableToOwnerCamp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetToDefaultWithoutGroundCameraCullingMask", _m_SetToDefaultWithoutGroundCameraCullingMask);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetToDefaultCameraCullingMask", _m_ResetToDefaultCameraCullingMask);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillGetFriendByHPMinValue", _m_SkillGetFriendByHPMinValue);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillGetFriendByLostHPPercent", _m_SkillGetFriendByLostHPPercent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillGetFriendByLostHP", _m_SkillGetFriendByLostHP);
			// These are instance entries. The related SkillMuteBGMusicCount is bound on the class
			// table at the end, so Lua reads that count from the type rather than from an
			// instance.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillMuteBGMusic", _m_SkillMuteBGMusic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillUnMuteBGMusic", _m_SkillUnMuteBGMusic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BornSummonMonster", _m_BornSummonMonster);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasBuffGroup", _m_HasBuffGroup);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasBuffTemplateGroup", _m_HasBuffTemplateGroup);
			// Names are registered exactly as spelled, as with VerifyPassiveSkillAvtived and
			// RegisterHPNotifiy here and AnimationLenght below. Lua must use the same spelling,
			// because lookup is an exact string match.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VerifyPassiveSkillAvtived", _m_VerifyPassiveSkillAvtived);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendSkillEventToAll", _m_SendSkillEventToAll);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendSkillEventToOther", _m_SendSkillEventToOther);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RegisterHPNotifiy", _m_RegisterHPNotifiy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnRegisterHPNotifiy", _m_UnRegisterHPNotifiy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSkillHP", _m_GetSkillHP);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillActiveOtherCharacter", _m_SkillActiveOtherCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillDeActiveOtherCharacter", _m_SkillDeActiveOtherCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMinAngelTargetByEnemy", _m_GetMinAngelTargetByEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFarMinAngelTargetByEnemy", _m_GetFarMinAngelTargetByEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillerIsHeavyKnock", _m_SkillerIsHeavyKnock);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AnimationLenght", _m_AnimationLenght);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PreSkill", _m_PreSkill);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableManualSkillCommand", _m_EnableManualSkillCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableManualSkillCommand", _m_DisableManualSkillCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayGhostEffectOnce", _m_PlayGhostEffectOnce);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayGhostEffect", _m_PlayGhostEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopGhostEffect", _m_StopGhostEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetHerosPosition", _m_ResetHerosPosition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableManualCommand", _m_DisableManualCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableManualCommand", _m_EnableManualCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillManualMoveCommand", _m_SkillManualMoveCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillPlayMotionBlurEffect", _m_SkillPlayMotionBlurEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillPlayRadialBlurEffect", _m_SkillPlayRadialBlurEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillPlayMasterBindCameraRadialBlurEffect", _m_SkillPlayMasterBindCameraRadialBlurEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillShakeCamera", _m_SkillShakeCamera);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSkillUserConfigData", _m_GetSkillUserConfigData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetNpcConfigDataVector3", _m_GetNpcConfigDataVector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEnemyTargetDependAngleAndSkillDistanceCondition", _m_GetEnemyTargetDependAngleAndSkillDistanceCondition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillPlayCameraMovie", _m_SkillPlayCameraMovie);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillPlayCameraMovieWithoutGround", _m_SkillPlayCameraMovieWithoutGround);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillStopCameraMovie", _m_SkillStopCameraMovie);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillActivedSkinMesh", _m_SkillActivedSkinMesh);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayCameraAction", _m_PlayCameraAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopCameraAction", _m_StopCameraAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HiddenCharacter", _m_HiddenCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowCharacter", _m_ShowCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurrentActionSequenceActionName", _m_GetCurrentActionSequenceActionName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableBeAutoLocked", _m_EnableBeAutoLocked);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableBeAutoLocked", _m_DisableBeAutoLocked);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LookToPlayer", _m_LookToPlayer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OwnedBuffHasControl", _m_OwnedBuffHasControl);
			// This instance family covers three value types, Vector3, Vector2 and Int, each with a
			// Set and a Get. It is separate from the static SetSkillShareData and
			// GetSkillShareData functions on the class table, and from the global share data
			// entries that follow. A script must call each family through the table it was
			// registered on.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillDataVector3", _m_SetSkillDataVector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillDataVector2", _m_SetSkillDataVector2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillDataInt", _m_SetSkillDataInt);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSkillDataVector3", _m_GetSkillDataVector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSkillDataVector2", _m_GetSkillDataVector2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSkillDataInt", _m_GetSkillDataInt);
			// The global share data family registers Set, Del and Query for each of five value
			// types: Bool, Int, Vector2, Vector3 and String, which makes 15 entries. Bool appears
			// only in this family; none of the other data families below or on the class table
			// registers it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetGlobalShareDataBool", _m_SetGlobalShareDataBool);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelGlobalShareDataBool", _m_DelGlobalShareDataBool);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryGlobalShareDataBool", _m_QueryGlobalShareDataBool);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetGlobalShareDataInt", _m_SetGlobalShareDataInt);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelGlobalShareDataInt", _m_DelGlobalShareDataInt);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryGlobalShareDataInt", _m_QueryGlobalShareDataInt);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetGlobalShareDataVector2", _m_SetGlobalShareDataVector2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelGlobalShareDataVector2", _m_DelGlobalShareDataVector2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryGlobalShareDataVector2", _m_QueryGlobalShareDataVector2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetGlobalShareDataVector3", _m_SetGlobalShareDataVector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelGlobalShareDataVector3", _m_DelGlobalShareDataVector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryGlobalShareDataVector3", _m_QueryGlobalShareDataVector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetGlobalShareDataString", _m_SetGlobalShareDataString);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelGlobalShareDataString", _m_DelGlobalShareDataString);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QueryGlobalShareDataString", _m_QueryGlobalShareDataString);
			// Registration order inside a phase has no effect on lookup, because every entry is
			// keyed by its name. The weapon entries below, for example, put
			// GetHandWeaponDummyObject between the right-hand and left-hand deactivate entries
			// without any consequence.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayNextSkillAction", _m_PlayNextSkillAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddSkillAction", _m_AddSkillAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAttackerPosition", _m_SetAttackerPosition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWeaponShootPosition", _m_GetWeaponShootPosition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeWeapon", _m_ChangeWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RestoreDefaultWeapon", _m_RestoreDefaultWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActivedRightHandWeapon", _m_ActivedRightHandWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActivedLeftHandWeapon", _m_ActivedLeftHandWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeactivedRightHandWeapon", _m_DeactivedRightHandWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHandWeaponDummyObject", _m_GetHandWeaponDummyObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeactivedLeftHandWeapon", _m_DeactivedLeftHandWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PauseEffect", _m_PauseEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopEffect", _m_StopEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopEmission", _m_StopEmission);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumeEffect", _m_ResumeEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PauseCharacterAnimation", _m_PauseCharacterAnimation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumeCharacterAnimation", _m_ResumeCharacterAnimation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOwnedBuff", _m_AddOwnedBuff);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OwnedBuffFinished", _m_OwnedBuffFinished);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartWeaponTrail", _m_StartWeaponTrail);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopWeaponTrail", _m_StopWeaponTrail);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowCharacterStickEffect", _m_ShowCharacterStickEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideCharacterStickEffect", _m_HideCharacterStickEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideAllCharacterStickEffectOnExit", _m_HideAllCharacterStickEffectOnExit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableMeleeWeaponAttackObject", _m_EnableMeleeWeaponAttackObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableMeleeWeaponAttackObject", _m_DisableMeleeWeaponAttackObject);
			// SwicthOnWeapon and SwitchOffWeapon are spelled differently from each other, and from
			// SwitchOnAttackObject further down. Each Lua name is fixed as written here.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwicthOnWeapon", _m_SwicthOnWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwitchOffWeapon", _m_SwitchOffWeapon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlaySkillAction", _m_PlaySkillAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDummyObjectFromAttacker", _m_GetDummyObjectFromAttacker);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDummyPositionAndEulerFromAttacker", _m_GetDummyPositionAndEulerFromAttacker);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillEnableMasterFreeMode", _m_SkillEnableMasterFreeMode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillDisableMasterFreeMode", _m_SkillDisableMasterFreeMode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopSkillActionManual", _m_StopSkillActionManual);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopTraceSkillTarget", _m_StopTraceSkillTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MasterForceSkillReleaseAttacker", _m_MasterForceSkillReleaseAttacker);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReleaseAttacker", _m_ReleaseAttacker);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttackerIsDead", _m_AttackerIsDead);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillToHitSelf", _m_SkillToHitSelf);
			// Several names come both with and without a Delay prefix, and each form is a separate
			// entry. Keeping one form does not keep the other reachable.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelaySkillToFriendInRound", _m_DelaySkillToFriendInRound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillToAllFriend", _m_SkillToAllFriend);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillToFriendInRound", _m_SkillToFriendInRound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelayAttackAllTargetInAttackerSection", _m_DelayAttackAllTargetInAttackerSection);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttackAllTargetInAttackerSection", _m_AttackAllTargetInAttackerSection);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelayAttackAllTargetInRound", _m_DelayAttackAllTargetInRound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CalcValidBattleEntityInRound", _m_CalcValidBattleEntityInRound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CalcValidBattleEntityInAttackerSection", _m_CalcValidBattleEntityInAttackerSection);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttackAllEnemy", _m_AttackAllEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttackAllTargetInRound", _m_AttackAllTargetInRound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttackAllTargetInRect", _m_AttackAllTargetInRect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLineEffectPosition", _m_SetLineEffectPosition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayLineEffectOnce", _m_PlayLineEffectOnce);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LinkDummyObjectWithAttackerAndCharacter", _m_LinkDummyObjectWithAttackerAndCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayLineEffectOnceWithLinkDummyObjectToCharacter", _m_PlayLineEffectOnceWithLinkDummyObjectToCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayLineEffectOnceWithLinkAttackerAndCharacter", _m_PlayLineEffectOnceWithLinkAttackerAndCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayLineEffectOnceWithLinkOtherCharacters", _m_PlayLineEffectOnceWithLinkOtherCharacters);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffectOnceWithShootPosition", _m_PlayEffectOnceWithShootPosition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffectOnceStickCharacterDummy", _m_PlayEffectOnceStickCharacterDummy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffectOnceAtPosition", _m_PlayEffectOnceAtPosition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffectOnceWithDirectionBy", _m_PlayEffectOnceWithDirectionBy);
			// Update here and Start further down are plain method entries like the rest, so Lua
			// can call them directly on an instance.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AutoRefreshSkillTargetPositionAction", _m_AutoRefreshSkillTargetPositionAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HitTargetAction", _m_HitTargetAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HitDownTargetAction", _m_HitDownTargetAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IdleHitTargetAction", _m_IdleHitTargetAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PushTargetAction", _m_PushTargetAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateEffectObject", _m_CreateEffectObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateLineEffectObject", _m_CreateLineEffectObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateAnimatorEffectObject", _m_CreateAnimatorEffectObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAnimatorEffectSpeed", _m_SetAnimatorEffectSpeed);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetEffectObjectMaxAliveTime", _m_SetEffectObjectMaxAliveTime);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteEffectObject", _m_DeleteEffectObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StickLineEffectToDummyObject", _m_StickLineEffectToDummyObject);
			// The DirectFly family has twelve separate entries that differ only in the suffix of
			// the name. Names containing Beizer must be used by Lua exactly as written.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromShootDummyObject", _m_DirectFlyEffectObjectFromShootDummyObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectTraceToTargetNearestHitDummy", _m_DirectFlyEffectObjectTraceToTargetNearestHitDummy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectByBeizerPathAndTraceTargetSpecialDummy", _m_DirectFlyEffectObjectByBeizerPathAndTraceTargetSpecialDummy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectByBeizerPathAndTraceTargetNearestDummy", _m_DirectFlyEffectObjectByBeizerPathAndTraceTargetNearestDummy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectTraceToTarget", _m_DirectFlyEffectObjectTraceToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromShootDummyObjectTraceToTarget", _m_DirectFlyEffectObjectFromShootDummyObjectTraceToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromSpecialDummyObject", _m_DirectFlyEffectObjectFromSpecialDummyObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromSpecialEntitySpecialDummyObjectTraceToTarget", _m_DirectFlyEffectObjectFromSpecialEntitySpecialDummyObjectTraceToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromSpecialDummyObjectTraceToTarget", _m_DirectFlyEffectObjectFromSpecialDummyObjectTraceToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromShootDummyObjectToTarget", _m_DirectFlyEffectObjectFromShootDummyObjectToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromPositionToTargetPositionByBeizerPath", _m_DirectFlyEffectObjectFromPositionToTargetPositionByBeizerPath);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DirectFlyEffectObjectFromShootDummyObjectFromPositionToTarget", _m_DirectFlyEffectObjectFromShootDummyObjectFromPositionToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateDynamicAttackObject", _m_CreateDynamicAttackObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDynamicAttackObjectHitSpecialCharacter", _m_SetDynamicAttackObjectHitSpecialCharacter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwitchOffAttackObject", _m_SwitchOffAttackObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwitchOnAttackObject", _m_SwitchOnAttackObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDynamicAttackObjectMaxAliveTime", _m_SetDynamicAttackObjectMaxAliveTime);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDynamicAttackObjectAutoDestoryWithHited", _m_SetDynamicAttackObjectAutoDestoryWithHited);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteDynamicAttackObject", _m_DeleteDynamicAttackObject);
			// These initialisation and loading entries are just table slots. Registration imposes
			// no order in which a script must call them.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitLuaContext", _m_InitLuaContext);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitObject", _m_InitObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadSkillControllerContextToCharacter", _m_LoadSkillControllerContextToCharacter);
			// The sync data family covers three value types, Int, String and Vector3, each with
			// Set, Query, QueryCount and Verify, making 12 entries. Here the Lua names separate
			// the type with an underscore, as in QuerySkillSyncDataCount_Vector3, unlike the other
			// data families.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillSyncData_Int", _m_SetSkillSyncData_Int);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuerySkillSyncData_Int", _m_QuerySkillSyncData_Int);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuerySkillSyncDataCount_Int", _m_QuerySkillSyncDataCount_Int);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VerifySkillSyncData_Int", _m_VerifySkillSyncData_Int);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillSyncData_String", _m_SetSkillSyncData_String);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuerySkillSyncData_String", _m_QuerySkillSyncData_String);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuerySkillSyncDataCount_String", _m_QuerySkillSyncDataCount_String);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VerifySkillSyncData_String", _m_VerifySkillSyncData_String);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillSyncData_Vector3", _m_SetSkillSyncData_Vector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuerySkillSyncData_Vector3", _m_QuerySkillSyncData_Vector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuerySkillSyncDataCount_Vector3", _m_QuerySkillSyncDataCount_Vector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VerifySkillSyncData_Vector3", _m_VerifySkillSyncData_Vector3);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillTargetValid", _m_SkillTargetValid);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillAuxParameters", _m_SetSkillAuxParameters);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillTarget", _m_SetSkillTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSyncSkillTarget", _m_SetSyncSkillTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Fired", _m_Fired);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillRequestStop", _m_SkillRequestStop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableReleaseActionInManualStop", _m_EnableReleaseActionInManualStop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableReleaseActionInManualStop", _m_DisableReleaseActionInManualStop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopSkill", _m_StopSkill);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddDisTranAvatarMask", _m_AddDisTranAvatarMask);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ManualDelDisTranAvatarMask", _m_ManualDelDisTranAvatarMask);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearSkillControllerContext", _m_ClearSkillControllerContext);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnloadSkillControllerContext", _m_UnloadSkillControllerContext);
			// Destory is the registered spelling, and scripts must use it as is.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Destory", _m_Destory);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectAttackTarget_ManualCommand", _m_SelectAttackTarget_ManualCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectGroundPos_ManualCommand", _m_SelectGroundPos_ManualCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttackTargetEvent", _m_AttackTargetEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DynamicObjectEvent", _m_DynamicObjectEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ConfirmSkillExportToTarget", _m_ConfirmSkillExportToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionAnimationStart", _m_ActionAnimationStart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionAnimationStop", _m_ActionAnimationStop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionDamageStart", _m_ActionDamageStart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionDamageStop", _m_ActionDamageStop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SkillShoot", _m_SkillShoot);
			// Thirty-nine numbered entries run from 01 to 39, always with two digits. A script
			// that builds the name from a number must pad it: event 7 is ActionCommonEvent07, so
			// string.format("ActionCommonEvent%02d", 7) gives the right key, while
			// ActionCommonEvent7 finds nothing.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent01", _m_ActionCommonEvent01);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent02", _m_ActionCommonEvent02);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent03", _m_ActionCommonEvent03);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent04", _m_ActionCommonEvent04);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent05", _m_ActionCommonEvent05);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent06", _m_ActionCommonEvent06);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent07", _m_ActionCommonEvent07);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent08", _m_ActionCommonEvent08);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent09", _m_ActionCommonEvent09);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent10", _m_ActionCommonEvent10);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent11", _m_ActionCommonEvent11);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent12", _m_ActionCommonEvent12);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent13", _m_ActionCommonEvent13);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent14", _m_ActionCommonEvent14);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent15", _m_ActionCommonEvent15);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent16", _m_ActionCommonEvent16);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent17", _m_ActionCommonEvent17);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent18", _m_ActionCommonEvent18);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent19", _m_ActionCommonEvent19);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent20", _m_ActionCommonEvent20);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent21", _m_ActionCommonEvent21);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent22", _m_ActionCommonEvent22);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent23", _m_ActionCommonEvent23);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent24", _m_ActionCommonEvent24);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent25", _m_ActionCommonEvent25);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent26", _m_ActionCommonEvent26);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent27", _m_ActionCommonEvent27);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent28", _m_ActionCommonEvent28);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent29", _m_ActionCommonEvent29);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent30", _m_ActionCommonEvent30);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent31", _m_ActionCommonEvent31);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent32", _m_ActionCommonEvent32);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent33", _m_ActionCommonEvent33);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent34", _m_ActionCommonEvent34);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent35", _m_ActionCommonEvent35);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent36", _m_ActionCommonEvent36);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent37", _m_ActionCommonEvent37);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent38", _m_ActionCommonEvent38);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCommonEvent39", _m_ActionCommonEvent39);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSkillActionSection", _m_GetSkillActionSection);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActionCheckPoint", _m_ActionCheckPoint);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UserTimerEventHandler_IntPar_Handler", _m_UserTimerEventHandler_IntPar_Handler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UserTimerEventHandler_StringPar_Handler", _m_UserTimerEventHandler_StringPar_Handler);
			// Six target-selection entries share the ByCircle suffix and differ only in their
			// prefix. Each is reachable only by its full name.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RandomSelectTargetPriorityUnSelectedByCircle", _m_RandomSelectTargetPriorityUnSelectedByCircle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectTargetMinDistanceByCircle", _m_SelectTargetMinDistanceByCircle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CalcSkillTargetsCountByCircle", _m_CalcSkillTargetsCountByCircle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RandomSelectTargetOnlyUnSelectedByCircle", _m_RandomSelectTargetOnlyUnSelectedByCircle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RandomSelectTargetExclusivePreSelectedByCircle", _m_RandomSelectTargetExclusivePreSelectedByCircle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RandomSelectTargetByCircle", _m_RandomSelectTargetByCircle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillFsmParameter", _m_SetSkillFsmParameter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillFsmParameterOther", _m_SetSkillFsmParameterOther);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFsm", _m_GetFsm);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillFsmParameterToSpecialFsm", _m_SetSkillFsmParameterToSpecialFsm);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLuaFunction", _m_GetLuaFunction);
			// This is the last method entry, and it completes the 275 counted in
			// BeginObjectRegister. Any method added after it raises that count.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallLuaFunction", _m_CallLuaFunction);
			
			
			// Getter entries are consulted when Lua reads a field of an instance. The 25 entries
			// from here through VerifySkillTarget, and the seven from MainController through
			// AllFsms, have no setter registered below. Lua can therefore read those 32 names
			// through this wrapper but not assign them.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AttackerControl", _g_get_AttackerControl);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillAuxParameters", _g_get_SkillAuxParameters);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NeedSyncSkill", _g_get_NeedSyncSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExecManualReleaseAction", _g_get_ExecManualReleaseAction);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UniqueID", _g_get_UniqueID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MaxSkillDistance", _g_get_MaxSkillDistance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillType", _g_get_SkillType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillTemplate", _g_get_SkillTemplate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Config", _g_get_Config);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillAliveTime", _g_get_SkillAliveTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsNormalSkill", _g_get_IsNormalSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsDeadSkill", _g_get_IsDeadSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsCanForceBrokeControlAIHeroSkill", _g_get_IsCanForceBrokeControlAIHeroSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsBornSkill", _g_get_IsBornSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsPassiveSkill", _g_get_IsPassiveSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInitiactiveEnemySkill", _g_get_IsInitiactiveEnemySkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsRemoteSyncSkill", _g_get_IsRemoteSyncSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExecReleaseActionInSkillStop", _g_get_ExecReleaseActionInSkillStop);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CanAutoExecReleaseActionInSkillStop", _g_get_CanAutoExecReleaseActionInSkillStop);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsSprintSkill", _g_get_IsSprintSkill);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillChantTime", _g_get_SkillChantTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillLeadingTime", _g_get_SkillLeadingTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ExecHitLookAtAction", _g_get_ExecHitLookAtAction);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AutoRefreshSkillTargetPosition", _g_get_AutoRefreshSkillTargetPosition);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VerifySkillTarget", _g_get_VerifySkillTarget);
            // Position also appears in the setter table. A name can be both a getter and a setter
            // without clashing, because the two live in separate tables.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Position", _g_get_Position);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MainController", _g_get_MainController);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Attacker", _g_get_Attacker);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillerRoot", _g_get_SkillerRoot);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "HostSkillExecModule", _g_get_HostSkillExecModule);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MasterCamp", _g_get_MasterCamp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Running", _g_get_Running);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AllFsms", _g_get_AllFsms);
            // Every getter from here to the end of this group has a setter of the same name, 25
            // pairs in all. The names beginning with m are exposed to Lua under exactly those
            // names.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mSkillDisplayUTimeProgress", _g_get_mSkillDisplayUTimeProgress);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mNeedPushMe", _g_get_mNeedPushMe);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaContext", _g_get_luaContext);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillSyncDataKey", _g_get_SkillSyncDataKey);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mSkillTemplateID", _g_get_mSkillTemplateID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mSkillTemplateIDString", _g_get_mSkillTemplateIDString);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mSkillControllerContextConfigDataRef", _g_get_mSkillControllerContextConfigDataRef);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mSkillPrimaryControllerPrefabName", _g_get_mSkillPrimaryControllerPrefabName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mIsBundingCharacter", _g_get_mIsBundingCharacter);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillPrimaryController", _g_get_SkillPrimaryController);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FsmMainController", _g_get_FsmMainController);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FsmHitEventHandler", _g_get_FsmHitEventHandler);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FsmActionController", _g_get_FsmActionController);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FsmSkillEffectHandler", _g_get_FsmSkillEffectHandler);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FsmSkillAttributeHandler", _g_get_FsmSkillAttributeHandler);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FsmCharacterPositionController", _g_get_FsmCharacterPositionController);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SkillIsManualMode", _g_get_SkillIsManualMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mUniqueSkillControllerContextID", _g_get_mUniqueSkillControllerContextID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mAttackerID", _g_get_mAttackerID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mManualLockedTargetID", _g_get_mManualLockedTargetID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mAttackerRef", _g_get_mAttackerRef);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mSkillExecModuleAgentRef", _g_get_mSkillExecModuleAgentRef);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mCharacterCommandInterfaceAgentRef", _g_get_mCharacterCommandInterfaceAgentRef);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mCharacterHitedReceiverAgentRef", _g_get_mCharacterHitedReceiverAgentRef);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mEvniDataSupportSyncModuleAgentRef", _g_get_mEvniDataSupportSyncModuleAgentRef);
            
			// Setter entries are consulted when Lua assigns a field of an instance. ParentSkillID
			// has a setter but no getter in this registration, so Lua can assign it but cannot
			// read it back here. The 27 setters are ParentSkillID, Position and the 25 paired
			// names from the getter group.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ParentSkillID", _s_set_ParentSkillID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Position", _s_set_Position);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mSkillDisplayUTimeProgress", _s_set_mSkillDisplayUTimeProgress);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mNeedPushMe", _s_set_mNeedPushMe);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaContext", _s_set_luaContext);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkillSyncDataKey", _s_set_SkillSyncDataKey);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mSkillTemplateID", _s_set_mSkillTemplateID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mSkillTemplateIDString", _s_set_mSkillTemplateIDString);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mSkillControllerContextConfigDataRef", _s_set_mSkillControllerContextConfigDataRef);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mSkillPrimaryControllerPrefabName", _s_set_mSkillPrimaryControllerPrefabName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mIsBundingCharacter", _s_set_mIsBundingCharacter);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkillPrimaryController", _s_set_SkillPrimaryController);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FsmMainController", _s_set_FsmMainController);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FsmHitEventHandler", _s_set_FsmHitEventHandler);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FsmActionController", _s_set_FsmActionController);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FsmSkillEffectHandler", _s_set_FsmSkillEffectHandler);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FsmSkillAttributeHandler", _s_set_FsmSkillAttributeHandler);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "FsmCharacterPositionController", _s_set_FsmCharacterPositionController);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SkillIsManualMode", _s_set_SkillIsManualMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mUniqueSkillControllerContextID", _s_set_mUniqueSkillControllerContextID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mAttackerID", _s_set_mAttackerID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mManualLockedTargetID", _s_set_mManualLockedTargetID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mAttackerRef", _s_set_mAttackerRef);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mSkillExecModuleAgentRef", _s_set_mSkillExecModuleAgentRef);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mCharacterCommandInterfaceAgentRef", _s_set_mCharacterCommandInterfaceAgentRef);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mCharacterHitedReceiverAgentRef", _s_set_mCharacterHitedReceiverAgentRef);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mEvniDataSupportSyncModuleAgentRef", _s_set_mEvniDataSupportSyncModuleAgentRef);
            
			
			// This closes the object phase and turns the tables built above into the lookup used
			// for instances. The null arguments attach no custom indexer or array accessor
			// callbacks, so instance fields resolve only through the names registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // This opens the class phase. __CreateInstance is the callback used when Lua
		    // constructs the type. The counts size the class tables: 29 fields, made of the 9
		    // static functions and 20 static values below, then one static getter and one static
		    // setter.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 29, 1, 1);
			// The _xlua_st_ callbacks are static, so Lua calls them on the class table with dot
			// syntax and passes no instance. CleanSkillShareData sits beside Set and Get pairs for
			// Vector3, Vector2, Int and String.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CleanSkillShareData", _m_CleanSkillShareData_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetSkillShareDataVector3", _m_SetSkillShareDataVector3_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetSkillShareDataVector2", _m_SetSkillShareDataVector2_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetSkillShareDataInt", _m_SetSkillShareDataInt_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetSkillShareDataString", _m_SetSkillShareDataString_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSkillShareDataVector3", _m_GetSkillShareDataVector3_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSkillShareDataVector2", _m_GetSkillShareDataVector2_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSkillShareDataInt", _m_GetSkillShareDataInt_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSkillShareDataString", _m_GetSkillShareDataString_xlua_st_);
			
			// Each static field is read once, when its line runs, and the resulting value is
			// stored in the class table. If the C# static is reassigned afterwards, the Lua entry
			// does not change.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DefaultForwardDistance", SkillControllerContext.DefaultForwardDistance);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "AutoRefreshSkillTargetPositionTickLenght", SkillControllerContext.AutoRefreshSkillTargetPositionTickLenght);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SkillPrimaryControllerResType", SkillControllerContext.SkillPrimaryControllerResType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SkillAttackObjectResType", SkillControllerContext.SkillAttackObjectResType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SkillLogicObjectType", SkillControllerContext.SkillLogicObjectType);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SkillEffectObjectType", SkillControllerContext.SkillEffectObjectType);
			// Thirteen of the stored values hold static name fields: six mFsm*Name entries and
			// seven mFsmVar_* entries. Like the values above, they are stored once at
			// registration.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmMainControllerName", SkillControllerContext.mFsmMainControllerName);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmHitEventHandlerName", SkillControllerContext.mFsmHitEventHandlerName);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmActionControllerName", SkillControllerContext.mFsmActionControllerName);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmSkillEffectHandlerName", SkillControllerContext.mFsmSkillEffectHandlerName);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmSkillAttributeHandlerName", SkillControllerContext.mFsmSkillAttributeHandlerName);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmCharacterPositionControllerName", SkillControllerContext.mFsmCharacterPositionControllerName);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmVar_SkillPrimaryController_Script_Name", SkillControllerContext.mFsmVar_SkillPrimaryController_Script_Name);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmVar_MainController_Fsm_Name", SkillControllerContext.mFsmVar_MainController_Fsm_Name);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmVar_HitEventHandler_Fsm_Name", SkillControllerContext.mFsmVar_HitEventHandler_Fsm_Name);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmVar_ActionController_Fsm_Name", SkillControllerContext.mFsmVar_ActionController_Fsm_Name);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmVar_SkillEffectHandler_Fsm_Name", SkillControllerContext.mFsmVar_SkillEffectHandler_Fsm_Name);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmVar_SkillAttributeHandler_Fsm_Name", SkillControllerContext.mFsmVar_SkillAttributeHandler_Fsm_Name);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mFsmVar_CharacterPositionController_Fsm_Name", SkillControllerContext.mFsmVar_CharacterPositionController_Fsm_Name);
			// This stores the same Type object that keyed both phases, so Lua can get the type
			// itself from the class table. It is the last of the 20 values counted in
			// BeginClassRegister.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(SkillControllerContext));
			
			
			// Unlike the values stored above, this static property is bound as a getter callback.
			// Every read from Lua calls back into C# instead of returning a value fixed at
			// registration.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "SkillMuteBGMusicCount", _g_get_SkillMuteBGMusicCount);
            
			// The matching setter callback lets a Lua assignment to SkillMuteBGMusicCount on the
			// class table reach C#. Together with the getter, it makes up the single getter and
			// single setter counted in BeginClassRegister.
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "SkillMuteBGMusicCount", _s_set_SkillMuteBGMusicCount);
            
			// This closes the class phase and balances BeginClassRegister. No class registration
			// may come after it, because the slots that CLS_IDX, CLS_GETTER_IDX and CLS_SETTER_IDX
			// point to are valid only until this call.
			Utils.EndClassRegister(type, L, translator);
        }
    }
}
