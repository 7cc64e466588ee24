/*
 * Static lookup tables of names for global variables, state-machine events and animator state
 * variables, paired with enums whose integer values are positions in those tables. A
 * GlobalVarsNameIndicator value picks an entry of GlobalVarsName, and a GlobalEventIndicator value
 * picks an entry of GlobalEventName. In each case the entry is the member name with its VarName_
 * or GlobalEvent_ prefix removed. AIEventIndicator supplies the twelve values 66 to 77 that
 * GlobalEventIndicator reuses for its AI block, and GlobalMecanimaStateVarsName and
 * GlobalMecanimaStateVarsValue are parallel arrays read by a shared index. Nothing here runs logic
 * or holds state beyond the array contents, so no call order applies; the one rule is that each
 * enum and the array it indexes keep the same order and length.
 */
using UnityEngine;
using System;

/// <summary>
/// All members are static, so the four string tables are built by static field initializers before
/// any of them is first read, and every caller then shares them. readonly fixes only which array
/// each field refers to; element slots can still be written, and any write changes the name every
/// later lookup sees. GlobalMecanimaStateVarsValue[i] is GlobalMecanimaStateVarsName[i] without its
/// MecanimaState_ prefix, so index 26 pairs MecanimaState_Skill01 with Skill01. Both arrays hold
/// 135 entries, so inserting into one without the other shifts every later pair.
/// </summary>
public class GlobalDataDefine
{
	/////////////////////////////////////////////////////////////////////
	//	全局变量定义
	//	注意一定要和 GlobalDataDefine.cs 中的 VarName 定义保持同步
	/////////////////////////////////////////////////////////////////////
	public static readonly  String[] GlobalVarsName  = {
		"AutoSkillErrorWaitTimeLenght",
		"DamonstraTimeLenght",
		"JOYSTICK_MANUALMAXROTATIONSPEED",
		"ManualAutoGetTargetTiemLenght",
		"MecanimaState_NormalizedTime",
		"MecanimaState_PlayTimeStart",
		"MecanimaState_TransitionDuration",
		"MovePathNodeDeltaDistance",
		"NPC_Idle_Smooth_Look_Speed",
		"NPC_Idle_Switch_TimeLength",
		"NPC_Idle_Switch_TimeMax",
		"NPC_Idle_Switch_TimeMin",
		"NPC_Idle_Switch_TimeRange",
		"RemoteSlaveSyncPositionMaxDistanceInSkillEvent",
		"SkillAutoNormalTimeDelta",
		"ACTIONTYPE_COMMON",
		"ACTIONTYPE_HEAVYHIT",
		"ACTIONTYPE_HIT",
		"ACTIONTYPE_PUSH",
		"ACTIONTYPE_SKILL",
		"ACTIONTYPE_STATE",
		"ACTIONTYPE_UNKNOWN",
		"AI_MAINSTATE_EXCEPTION",
		"AI_MAINSTATE_INIT",
		"AI_MAINSTATE_MOVE",
		"AI_MAINSTATE_MOVESKILL",
		"AI_MAINSTATE_REACH",
		"AI_MAINSTATE_READYMOVE",
		"AI_MAINSTATE_SKILL",
		"AI_MAINSTATE_STBY",
		"AI_MAINSTATE_UNKOWN",
		"AI_WAITSTATE_EXECMOVE",
		"AI_WAITSTATE_EXECMOVESKILL",
		"AI_WAITSTATE_EXECSKILL",
		"BUFFEXITTYPE_BREAKOUT",
		"BUFFEXITTYPE_NORMAL",
		"BUFFEXITTYPE_RELEASEBUFFER",
		"CHALLENGEMODE_NORMAL",
		"CHALLENGEMODE_TOWER",
		"CHALLENGESELLTEMODE_ACTIVITY_FAIL",
		"CHALLENGESELLTEMODE_ACTIVITY_VICTORY",
		"CHALLENGESELLTEMODE_AREANA_FAIL",
		"CHALLENGESELLTEMODE_AREANA_VICTORY",
		"CHALLENGESELLTEMODE_NORMAL_FAIL",
		"CHALLENGESELLTEMODE_NORMAL_VICTORY",
		"CHALLENGESELLTEMODE_TOWER_FAIL",
		"CHALLENGESELLTEMODE_TOWER_LEVEL",
		"CHALLENGESELLTEMODE_TOWER_VICTORY",
		"DefaultSkillEffectTimeLenght_SkillAliveTime",
		"EmptySkillID",
		"Formation_Num",
		"Global_Player_HP",
		"Global_Player_MP",
		"HIT_RET_CRITICAL",
		"HIT_RET_IMMUNE",
		"HIT_RET_MISS",
		"HIT_RET_NULL",
		"MecanimaLayer_Base",
		"MecanimaStateIndicator_Dead",
		"MecanimaStateIndicator_Default",
		"MecanimaStateIndicator_Paralysis",
		"MonsterType_BattleBeast",
		"MonsterType_BattleEntityTranAvatar",
		"MonsterType_Boss",
		"MonsterType_BuffMonster",
		"MonsterType_Dummy",
		"MonsterType_Elite",
		"MonsterType_GuardNPC",
		"MonsterType_Hero",
		"MonsterType_HeroGuardian",
		"MonsterType_MainCityNPC",
		"MonsterType_Normal",
		"MonsterType_Resource",
		"MonsterType_Summon",
		"MonsterType_Unknown",
		"SkillExportType_Type1",
		"SkillExportType_Type2",
		"SkillExportType_Type3",
		"Global_Player_CharacterID",
		"MecanimaStateIndicator_Name",
		"MecanimaState_HeavyHitDead",
		"MecanimaState_HitDown",
		"MecanimaState_HitDownHit",
		"MecanimaState_HitDownIdle",
		"MecanimaState_HitDownKnock",
		"MecanimaState_Hit_1",
		"MecanimaState_Hit_2",
		"MecanimaState_Hit_3",
		"MecanimaState_Hit_4",
		"MecanimaState_Idle",
		"MecanimaState_IdlePose",
		"MecanimaState_Jump",
		"MecanimaState_KingLoadPose",
		"MecanimaState_KingLoadShow",
		"MecanimaState_Knock",
		"MecanimaState_KnockDown",
		"MecanimaState_KnockHit",
		"MecanimaState_KnockStand",
		"MecanimaState_KnockStandPose",
		"MecanimaState_Revive",
		"MecanimaState_Roll",
		"MecanimaState_Run",
		"MecanimaState_Run1",
		"MecanimaState_Show",
		"MecanimaState_Skill01",
		"MecanimaState_Skill02",
		"MecanimaState_Skill03",
		"MecanimaState_Skill04",
		"MecanimaState_Skill05",
		"MecanimaState_Skill06",
		"MecanimaState_Skill07",
		"MecanimaState_Skill08",
		"MecanimaState_Skill09",
		"MecanimaState_Skill10",
		"MecanimaState_Skill11",
		"MecanimaState_Skill12",
		"MecanimaState_Skill13",
		"MecanimaState_Skill14",
		"MecanimaState_Skill15",
		"MecanimaState_Skill16",
		"MecanimaState_Skill17",
		"MecanimaState_Skill18",
		"MecanimaState_Skill19",
		"MecanimaState_Skill20",
		"MecanimaState_Skill21",
		"MecanimaState_Skill22",
		"MecanimaState_Skill23",
		"MecanimaState_Skill24",
		"MecanimaState_Skill25",
		"MecanimaState_Skill26",
		"MecanimaState_Skill27",
		"MecanimaState_Skill28",
		"MecanimaState_Skill29",
		"MecanimaState_Skill30",
		"MecanimaState_Skill31",
		"MecanimaState_Skill32",
		"MecanimaState_Skill33",
		"MecanimaState_Skill34",
		"MecanimaState_Skill35",
		"MecanimaState_Skill36",
		"MecanimaState_Skill37",
		"MecanimaState_Skill38",
		"MecanimaState_Skill39",
		"MecanimaState_Skill40",
		"MecanimaState_Skill41",
		"MecanimaState_Skill42",
		"MecanimaState_Skill43",
		"MecanimaState_Skill44",
		"MecanimaState_Skill45",
		"MecanimaState_Skill46",
		"MecanimaState_Skill47",
		"MecanimaState_Skill48",
		"MecanimaState_Skill49",
		"MecanimaState_Skill50",
		"MecanimaState_SpecialSkill01",
		"MecanimaState_SpecialSkill02",
		"MecanimaState_SpecialSkill03",
		"MecanimaState_SpecialSkill04",
		"MecanimaState_SpecialSkill05",
		"MecanimaState_SpecialSkill06",
		"MecanimaState_SpecialSkill07",
		"MecanimaState_SpecialSkill08",
		"MecanimaState_SpecialSkill09",
		"MecanimaState_SpecialSkill10",
		"MecanimaState_SpecialSkill11",
		"MecanimaState_SpecialSkill12",
		"MecanimaState_SpecialSkill13",
		"MecanimaState_SpecialSkill14",
		"MecanimaState_SpecialSkill15",
		"MecanimaState_SpecialSkill16",
		"MecanimaState_SpecialSkill17",
		"MecanimaState_SpecialSkill18",
		"MecanimaState_SpecialSkill19",
		"MecanimaState_SpecialSkill20",
		"MecanimaState_SpecialSkill21",
		"MecanimaState_SpecialSkill22",
		"MecanimaState_SpecialSkill23",
		"MecanimaState_SpecialSkill24",
		"MecanimaState_SpecialSkill25",
		"MecanimaState_SpecialSkill26",
		"MecanimaState_SpecialSkill27",
		"MecanimaState_SpecialSkill28",
		"MecanimaState_SpecialSkill29",
		"MecanimaState_SpecialSkill30",
		"MecanimaState_SpecialSkill31",
		"MecanimaState_SpecialSkill32",
		"MecanimaState_SpecialSkill33",
		"MecanimaState_SpecialSkill34",
		"MecanimaState_SpecialSkill35",
		"MecanimaState_SpecialSkill36",
		"MecanimaState_SpecialSkill37",
		"MecanimaState_SpecialSkill38",
		"MecanimaState_SpecialSkill39",
		"MecanimaState_SpecialSkill40",
		"MecanimaState_SpecialSkill41",
		"MecanimaState_SpecialSkill42",
		"MecanimaState_SpecialSkill43",
		"MecanimaState_SpecialSkill44",
		"MecanimaState_SpecialSkill45",
		"MecanimaState_SpecialSkill46",
		"MecanimaState_SpecialSkill47",
		"MecanimaState_SpecialSkill48",
		"MecanimaState_SpecialSkill49",
		"MecanimaState_SpecialSkill50",
		"MecanimaState_StandardDead",
		"MecanimaState_Statue",
		"MecanimaState_Stun",
		"MecanimaState_ToMap",
		"MecanimaState_TurnLeft",
		"MecanimaState_TurnRight",
		"MecanimaState_Victory",
		"MecanimaState_VictoryEnd",
		"MecanimaState_Walk",
		"NAVBLOCK_SPACE_0",
		"NAVBLOCK_SPACE_1",
		"NAVBLOCK_SPACE_10",
		"NAVBLOCK_SPACE_11",
		"NAVBLOCK_SPACE_12",
		"NAVBLOCK_SPACE_13",
		"NAVBLOCK_SPACE_14",
		"NAVBLOCK_SPACE_15",
		"NAVBLOCK_SPACE_16",
		"NAVBLOCK_SPACE_17",
		"NAVBLOCK_SPACE_18",
		"NAVBLOCK_SPACE_19",
		"NAVBLOCK_SPACE_2",
		"NAVBLOCK_SPACE_3",
		"NAVBLOCK_SPACE_4",
		"NAVBLOCK_SPACE_5",
		"NAVBLOCK_SPACE_6",
		"NAVBLOCK_SPACE_7",
		"NAVBLOCK_SPACE_8",
		"NAVBLOCK_SPACE_9",
		"Global_Player_LogicPosition",
		"Global_Player_UnityHitPosition",
		"Global_Player_UnityPosition",
		"Gobal_ManualRootGroundPosition",
		"Gobal_ManualRootPosition",
		"JOYSTICK_MANUALFOLLOW_POSITION",
		"Player_Position",
		"World_UP"
	};

	/////////////////////////////////////////////////////////////////////
	//	全局事件定义
	//	GlobalEventName 定义了 USM 中的 事件 FsmEvent，
	//  用户可以查看这个清单来了解游戏角色状态切换的事件
	//  注意一定要和 USM 文件中定义的事件同步
	/////////////////////////////////////////////////////////////////////
	public static readonly String[] GlobalEventName = {
		"MoveToTarget_Event",
		"SprintDirect_Event",
		"NormalAttack_Event",
		"NormalAttack_Stop_Event",
		"Skill_Shoot_Event",
		"SkillEvent_BeHitDown",
		"SkillEvent_AttackerIsDead",
		"SkillEvent_BeHited",
		"SkillEvent_HitTarget",
		"SkillEvent_Player_SelectAttackableTarget",
		"SkillEvent_Player_SelectGround",
		"SkillEvent_SkillAction_Start",
		"SkillEvent_SkillAction_Stop",
		"SkillEvent_SkillDamage_Start",
		"SkillEvent_SkillDamage_Stop",
		"SkillEvent_Skill_Finished",
		"SkillEvent_Skill_Fired",
		"SkillEvent_Skill_MP_Exhausted",
		"SkillEvent_Skill_Shoot",
		"SkillEvent_Skill_Timer",
		"SkillEvent_TargetIsDead",
		"SkillEvent_Character_FiredSkill",
		"SkillEvent_Skill_Need_LockTarget",
		"SkillEvent_Skill_Release_Attacker",
		"SkillEvent_Skill_Fired_Direct",
		"SkillEvent_Skill_Has_Error",
		"SkillEvent_Skill_TimerEvent_IntPar",
		"SkillEvent_Skill_TimerEvent_StringPar",
		"SkillEvent_Skill_Destoryed",
		"Player_Command_Dead_Event",
		"Skill_ActionCheck_Event",
		"Character_Command_HitDown_Event",
		"Character_Command_Hited_Event",
		"Character_Command_Push_Event",
		"Character_Command_PushAction_Finished_Event",
		"NPC_Command_Demonstra_Event",
		"NPC_Command_Dead_Event",
		"NPC_Command_Direct_Attack_Event",
		"NPC_Command_Look_Attackt_Event",
		"NPC_Command_MoveTo_Event",
		"NPC_Command_RotateTo_Event",
		"NPC_Command_Hited_Event",
		"NPC_Command_LookTo_Event",
		"NPC_Command_LookToFinished_Event",
		"NPC_Command_SwitchSmoothLookIdle",
		"BuffEvent_Buff_Start",
		"BuffEvent_Buff_Finished",
		"SkillEvent_SkillToFriend_Hited",
		"BuffEvent_OwnedSkill_Finished",
		"BuffEvent_Release_Buffer",
		"HasNextMovePath_Event",
		"HasNoNextMovePath_Event",
		"SkillEvent_SkillEvent_ActionCheck",
		"Character_Command_HitDownAndDead_Event",
		"NPC_Command_HitDown_Event",
		"CharacterNeedSyncPosition_Event",
		"CharacterNotNeedSyncPosition_Event",
		"Player_Command_MoveToNPC_Event",
		"Player_Command_MoveToNextArea_Event",
		"Character_Command_HitJump_Event",
		"SkillEvent_NoneTargetHited",
		"BuffEvent_Character_HitedBuff",
		"Character_Command_StopAction_Event",
		"SkillTemplateIDError_Event",
		"BuffEvent_Buff_Has_Error",
		"Character_Command_PlaySpecialAction_Event",
		"AIEvent_STBY_Launch",
		"AIEvent_MOVE_Launch",
		"AIEvent_EXCEPTION_Launch",
		"AIEvent_MOVESKILL_Launch",
		"AIEvent_MOVE_TIMER",
		"AIEvent_REACH_Launch",
		"AIEvent_SKILL_Launch",
		"AIEvent_STBY_TIMER",
		"AIEvent_LOCALPLAYER_HITED",
		"AIEvent_HOST_HITED",
		"AIEvent_FRIEND_HITED",
		"AIEvent_INIT_Launch",
		"Character_Command_TerminateMove_Event",
		"CharacterIsPlayHitAction_Event",
		"CharacterIsPlayNormalAction_Event",
		"CharacterIsPlayHeavyHitAction_Event",
		"ActionSequenceFinished_Event",
		"ValidAutoSkill_Event",
		"InvalidAutoSkill_Event",
		"SkillEvent_OwnedBuff_Finished",
		"MoveActionFinished_Event",
		"Manual_Command_MoveTo_Event",
		"Manual_Command_FireSkill_Event",
		"SkillEvent_HitTarget_ConfirmSkillExport",
		"SkillEvent_SkillToFriend_Hited_ConfirmSkillExport",
		"Character_Command_PushActionIsEnd_Event",
		"SkillEvent_SkillChantIsEnd",
		"SkillEvent_SkillLeadingIsEnd",
		"Character_TouchedBlock_Event",
		"NPC_Command_LookAt_Attack_Event",
		"Character_Command_DirectSyncPosition_Event",
		"LevelEvent_LevelStart",
		"LevelEvent_MovieIsFinished",
		"LevelEvent_EnemyGroupIsCleaned",
		"LevelEvent_PlayerReachLevelPoint",
		"BuffEvent_Buff_ReStart",
		"Character_Command_HeavyHit_Event",
		"Character_Command_IdleHited_Event",
		"MoveEvent_HasObstacleFarward",
		"BuffEvent_ReControl_Character",
		"BuffEvent_Character_ControlBuff_ContinueExec",
		"CameraEvent_Shake_Mode_6",
		"SkillEvent_Action_CommonEvent01",
		"SkillEvent_Action_CommonEvent02",
		"SkillEvent_Action_CommonEvent03",
		"SkillEvent_Action_CommonEvent04",
		"SkillEvent_Action_CommonEvent05",
		"SkillEvent_Action_CommonEvent06",
		"SkillEvent_Action_CommonEvent07",
		"SkillEvent_Action_CommonEvent08",
		"SkillEvent_Action_CommonEvent09",
		"BuffEvent_Character_ControlBuff_NoRemainBuff",
		"ActionEvent_HeayHitAction_Stop",
		"Character_Command_StartFreeManualMove_Event",
		"Character_Command_StopFreeManualMove_Event",
		"Character_Command_Revive_Event",
		"ReturnToIdle_Event",
		"BuffEvent_Character_BuffExecIsCancel",
		"1",
		"2",
		"SkillEvent_Skill_MasterForceRelease_Attacker",
		"NPC_Command_Direct_PassiveSkill_Event",
		"NPC_Command_LookAt_PassiveSkill_Event",
		"DynamicObjectEvent_BeizerPathIsEnd",
		"LevelEvent_TriggerCharacterIsAllInvalid",
		"LevelEvent_NavTriggerIsFired",
		"no",
		"yes",
		"LevelEvent_CustomLevelEvent",
	};

	/////////////////////////////////////////////////////////////////////
	//	全局状态机变量定义
	//	注意一定要和 GlobalDataDefine.cs 中的 GlobalMecanimaStateVarsValue 定义保持同步
	/////////////////////////////////////////////////////////////////////
	public static readonly  String[] GlobalMecanimaStateVarsName  = {
		"MecanimaState_NormalizedTime",
		"MecanimaState_TransitionDuration",
		"MecanimaState_HeavyHitDead",
		"MecanimaState_HitDown",
		"MecanimaState_HitDownHit",
		"MecanimaState_HitDownIdle",
		"MecanimaState_HitDownKnock",
		"MecanimaState_Hit_1",
		"MecanimaState_Hit_2",
		"MecanimaState_Hit_3",
		"MecanimaState_Hit_4",
		"MecanimaState_Idle",
		"MecanimaState_IdlePose",
		"MecanimaState_Jump",
		"MecanimaState_KingLoadPose",
		"MecanimaState_KingLoadShow",
		"MecanimaState_Knock",
		"MecanimaState_KnockDown",
		"MecanimaState_KnockHit",
		"MecanimaState_KnockStand",
		"MecanimaState_KnockStandPose",
		"MecanimaState_Revive",
		"MecanimaState_Roll",
		"MecanimaState_Run",
		"MecanimaState_Run1",
		"MecanimaState_Show",
		"MecanimaState_Skill01",
		"MecanimaState_Skill02",
		"MecanimaState_Skill03",
		"MecanimaState_Skill04",
		"MecanimaState_Skill05",
		"MecanimaState_Skill06",
		"MecanimaState_Skill07",
		"MecanimaState_Skill08",
		"MecanimaState_Skill09",
		"MecanimaState_Skill10",
		"MecanimaState_Skill11",
		"MecanimaState_Skill12",
		"MecanimaState_Skill13",
		"MecanimaState_Skill14",
		"MecanimaState_Skill15",
		"MecanimaState_Skill16",
		"MecanimaState_Skill17",
		"MecanimaState_Skill18",
		"MecanimaState_Skill19",
		"MecanimaState_Skill20",
		"MecanimaState_Skill21",
		"MecanimaState_Skill22",
		"MecanimaState_Skill23",
		"MecanimaState_Skill24",
		"MecanimaState_Skill25",
		"MecanimaState_Skill26",
		"MecanimaState_Skill27",
		"MecanimaState_Skill28",
		"MecanimaState_Skill29",
		"MecanimaState_Skill30",
		"MecanimaState_Skill31",
		"MecanimaState_Skill32",
		"MecanimaState_Skill33",
		"MecanimaState_Skill34",
		"MecanimaState_Skill35",
		"MecanimaState_Skill36",
		"MecanimaState_Skill37",
		"MecanimaState_Skill38",
		"MecanimaState_Skill39",
		"MecanimaState_Skill40",
		"MecanimaState_Skill41",
		"MecanimaState_Skill42",
		"MecanimaState_Skill43",
		"MecanimaState_Skill44",
		"MecanimaState_Skill45",
		"MecanimaState_Skill46",
		"MecanimaState_Skill47",
		"MecanimaState_Skill48",
		"MecanimaState_Skill49",
		"MecanimaState_Skill50",
		"MecanimaState_SpecialSkill01",
		"MecanimaState_SpecialSkill02",
		"MecanimaState_SpecialSkill03",
		"MecanimaState_SpecialSkill04",
		"MecanimaState_SpecialSkill05",
		"MecanimaState_SpecialSkill06",
		"MecanimaState_SpecialSkill07",
		"MecanimaState_SpecialSkill08",
		"MecanimaState_SpecialSkill09",
		"MecanimaState_SpecialSkill10",
		"MecanimaState_SpecialSkill11",
		"MecanimaState_SpecialSkill12",
		"MecanimaState_SpecialSkill13",
		"MecanimaState_SpecialSkill14",
		"MecanimaState_SpecialSkill15",
		"MecanimaState_SpecialSkill16",
		"MecanimaState_SpecialSkill17",
		"MecanimaState_SpecialSkill18",
		"MecanimaState_SpecialSkill19",
		"MecanimaState_SpecialSkill20",
		"MecanimaState_SpecialSkill21",
		"MecanimaState_SpecialSkill22",
		"MecanimaState_SpecialSkill23",
		"MecanimaState_SpecialSkill24",
		"MecanimaState_SpecialSkill25",
		"MecanimaState_SpecialSkill26",
		"MecanimaState_SpecialSkill27",
		"MecanimaState_SpecialSkill28",
		"MecanimaState_SpecialSkill29",
		"MecanimaState_SpecialSkill30",
		"MecanimaState_SpecialSkill31",
		"MecanimaState_SpecialSkill32",
		"MecanimaState_SpecialSkill33",
		"MecanimaState_SpecialSkill34",
		"MecanimaState_SpecialSkill35",
		"MecanimaState_SpecialSkill36",
		"MecanimaState_SpecialSkill37",
		"MecanimaState_SpecialSkill38",
		"MecanimaState_SpecialSkill39",
		"MecanimaState_SpecialSkill40",
		"MecanimaState_SpecialSkill41",
		"MecanimaState_SpecialSkill42",
		"MecanimaState_SpecialSkill43",
		"MecanimaState_SpecialSkill44",
		"MecanimaState_SpecialSkill45",
		"MecanimaState_SpecialSkill46",
		"MecanimaState_SpecialSkill47",
		"MecanimaState_SpecialSkill48",
		"MecanimaState_SpecialSkill49",
		"MecanimaState_SpecialSkill50",
		"MecanimaState_StandardDead",
		"MecanimaState_Statue",
		"MecanimaState_Stun",
		"MecanimaState_ToMap",
		"MecanimaState_TurnLeft",
		"MecanimaState_TurnRight",
		"MecanimaState_Victory",
		"MecanimaState_VictoryEnd",
		"MecanimaState_Walk"
	};

	/////////////////////////////////////////////////////////////////////
	//	应和 GlobalMecanimaStateVarsName 保持一致
	/////////////////////////////////////////////////////////////////////
	public static readonly String[] GlobalMecanimaStateVarsValue = {
		"NormalizedTime",
		"TransitionDuration",
		"HeavyHitDead",
		"HitDown",
		"HitDownHit",
		"HitDownIdle",
		"HitDownKnock",
		"Hit_1",
		"Hit_2",
		"Hit_3",
		"Hit_4",
		"Idle",
		"IdlePose",
		"Jump",
		"KingLoadPose",
		"KingLoadShow",
		"Knock",
		"KnockDown",
		"KnockHit",
		"KnockStand",
		"KnockStandPose",
		"Revive",
		"Roll",
		"Run",
		"Run1",
		"Show",
		"Skill01",
		"Skill02",
		"Skill03",
		"Skill04",
		"Skill05",
		"Skill06",
		"Skill07",
		"Skill08",
		"Skill09",
		"Skill10",
		"Skill11",
		"Skill12",
		"Skill13",
		"Skill14",
		"Skill15",
		"Skill16",
		"Skill17",
		"Skill18",
		"Skill19",
		"Skill20",
		"Skill21",
		"Skill22",
		"Skill23",
		"Skill24",
		"Skill25",
		"Skill26",
		"Skill27",
		"Skill28",
		"Skill29",
		"Skill30",
		"Skill31",
		"Skill32",
		"Skill33",
		"Skill34",
		"Skill35",
		"Skill36",
		"Skill37",
		"Skill38",
		"Skill39",
		"Skill40",
		"Skill41",
		"Skill42",
		"Skill43",
		"Skill44",
		"Skill45",
		"Skill46",
		"Skill47",
		"Skill48",
		"Skill49",
		"Skill50",
		"SpecialSkill01",
		"SpecialSkill02",
		"SpecialSkill03",
		"SpecialSkill04",
		"SpecialSkill05",
		"SpecialSkill06",
		"SpecialSkill07",
		"SpecialSkill08",
		"SpecialSkill09",
		"SpecialSkill10",
		"SpecialSkill11",
		"SpecialSkill12",
		"SpecialSkill13",
		"SpecialSkill14",
		"SpecialSkill15",
		"SpecialSkill16",
		"SpecialSkill17",
		"SpecialSkill18",
		"SpecialSkill19",
		"SpecialSkill20",
		"SpecialSkill21",
		"SpecialSkill22",
		"SpecialSkill23",
		"SpecialSkill24",
		"SpecialSkill25",
		"SpecialSkill26",
		"SpecialSkill27",
		"SpecialSkill28",
		"SpecialSkill29",
		"SpecialSkill30",
		"SpecialSkill31",
		"SpecialSkill32",
		"SpecialSkill33",
		"SpecialSkill34",
		"SpecialSkill35",
		"SpecialSkill36",
		"SpecialSkill37",
		"SpecialSkill38",
		"SpecialSkill39",
		"SpecialSkill40",
		"SpecialSkill41",
		"SpecialSkill42",
		"SpecialSkill43",
		"SpecialSkill44",
		"SpecialSkill45",
		"SpecialSkill46",
		"SpecialSkill47",
		"SpecialSkill48",
		"SpecialSkill49",
		"SpecialSkill50",
		"StandardDead",
		"Statue",
		"Stun",
		"ToMap",
		"TurnLeft",
		"TurnRight",
		"Victory",
		"VictoryEnd",
		"Walk"
	};

	// AI事件定义列表
	public enum AIEventIndicator{
		/// <summary>
		/// Only this member has an explicit value; the other eleven count up by one, so
		/// AIEvent_MOVE_Launch is 67 and AIEvent_INIT_Launch is 77. The start value 66 equals the
		/// position of AIEvent_STBY_Launch in GlobalEventName, and GlobalEventIndicator copies all
		/// twelve values by cast. Changing this number or the member order therefore moves both
		/// enums away from the array.
		/// </summary>
		AIEvent_STBY_Launch	=  66,						// AI模块需要切换到 等待执行选择判断、执行动作准备的状态
		AIEvent_MOVE_Launch,							// AI模块需要切换到 位置移动的状态
		/// <summary>
		/// Value 68; index 68 of GlobalEventName holds AIEvent_EXCEPTION_Launch, the same text as
		/// this member name.
		/// </summary>
		AIEvent_EXCEPTION_Launch,						// AI模块需要切换到 出现异常，(无法发现目标、技能发射失败\无法找到技能、远程技能发射出错) 的状态
		AIEvent_MOVESKILL_Launch,						// AI模块需要切换到 进行位置移动以及施放技能的状态
		/// <summary>
		/// Value 70; one of two timer members, the other being AIEvent_STBY_TIMER at 73, and both
		/// sit among the launch members, so no number range separates timers from launches.
		/// </summary>
		AIEvent_MOVE_TIMER,								// 移动状态计时器
		AIEvent_REACH_Launch,							// AI模块需要切换到 达到目标点的状态
		AIEvent_SKILL_Launch,							// AI模块需要切换到 技能状态
		AIEvent_STBY_TIMER,								// Stby状态计时器
		/// <summary>
		/// The three hit members are 74, 75 and 76; their order must match
		/// AIEvent_LOCALPLAYER_HITED, AIEvent_HOST_HITED and AIEvent_FRIEND_HITED in
		/// GlobalEventName.
		/// </summary>
		AIEvent_LOCALPLAYER_HITED,						// 游戏角色接受到 玩家玩家 技能伤害引发的AI事件
		AIEvent_HOST_HITED,								// 游戏角色接受到 宠物召唤者 技能伤害引发的AI事件
		AIEvent_FRIEND_HITED,							// 游戏角色接受到 友方角色 技能伤害引发的AI事件
		/// <summary>
		/// Last member, value 77. A new member placed after it would get 78, the value
		/// GlobalEventIndicator already gives GlobalEvent_Character_Command_TerminateMove_Event. C#
		/// allows duplicate enum values, so nothing would report that clash.
		/// </summary>
		AIEvent_INIT_Launch,							// AI模块需要切换到 INIT状态
	}
	
	// Global事件定义列表
	public enum GlobalEventIndicator{
		/// <summary>
		/// Every value is written out and equals the index of the matching string in
		/// GlobalEventName, which is the member name minus its GlobalEvent_ prefix: 0 selects
		/// MoveToTarget_Event. Values run without gaps from 0 to 134, so (int) of any member is a
		/// valid index into that 135-entry array for as long as the two lists stay aligned.
		/// </summary>
		GlobalEvent_MoveToTarget_Event			    =  0,		// 角色进行普通跑动
		GlobalEvent_SprintDirect_Event				=  1,		// 跑向直线的终点事件
		GlobalEvent_NormalAttack_Event				=  2,		// 普通攻击事件
		GlobalEvent_NormalAttack_Stop_Event		    =  3,		// 角色停止 普通攻击
		/// <summary>
		/// Value 4 selects Skill_Shoot_Event, a different string from SkillEvent_Skill_Shoot at 18,
		/// so the two names lead to different slots.
		/// </summary>
		GlobalEvent_Skill_Shoot_Event				=  4,		// 技能发射事件
		GlobalEvent_SkillEvent_BeHitDown			=  5,		// 角色被小攻击击倒的状态
		GlobalEvent_SkillEvent_AttackerIsDead		=  6,		// 攻击者已经死亡
		GlobalEvent_SkillEvent_BeHited				=  7,		// 受到技能伤害事件
		GlobalEvent_SkillEvent_HitTarget			=  8,		// 技能伤害所产生的目标受伤事件
		GlobalEvent_SkillEvent_Player_SelectAttackableTarget = 9,// 玩家选择了可攻击的目标
		GlobalEvent_SkillEvent_Player_SelectGround	 =  10,		// 玩家选择了地面
		GlobalEvent_SkillEvent_SkillAction_Start	 =  11,		// 技能动作开始
		GlobalEvent_SkillEvent_SkillAction_Stop		 =  12,		// 技能动作停止
		GlobalEvent_SkillEvent_SkillDamage_Start	 =  13,		// 技能产生伤害
		GlobalEvent_SkillEvent_SkillDamage_Stop		 =  14,		// 技能结束产生伤害
		GlobalEvent_SkillEvent_Skill_Finished		 =  15,		// 技能完成
		/// <summary>
		/// Value 16; SkillEvent_Skill_Fired_Direct at 24 is a separate entry with its own slot.
		/// </summary>
		GlobalEvent_SkillEvent_Skill_Fired			 =  16, 	// 技能产生伤害 和 技能完成
		GlobalEvent_SkillEvent_Skill_MP_Exhausted	 =  17,		// 发射技能后产生的事件，当前MP值不足，技能进入MP CD阶段
		GlobalEvent_SkillEvent_Skill_Shoot			 =  18,		// 发射技能进入发射状态
		GlobalEvent_SkillEvent_Skill_Timer			 =  19,		// 技能计时器计时，触发判断，此时技能导出具体的技能损伤
		GlobalEvent_SkillEvent_TargetIsDead			 =  20,		// 角色死亡
		GlobalEvent_SkillEvent_Character_FiredSkill	 =  21,		// 角色发射技能
		GlobalEvent_SkillEvent_Skill_Need_LockTarget =	22,		// 技能发射需要锁定一个目标
		GlobalEvent_SkillEvent_Skill_Release_Attacker =	23,		// 技能发射者需要用户提供脱离技能的选项
		GlobalEvent_SkillEvent_Skill_Fired_Direct	 =  24,		// 立即发射，不需要MP CD等待
		GlobalEvent_SkillEvent_Skill_Has_Error		 =	25,		// 技能发射出现了错误
		/// <summary>
		/// Values 26 and 27 name two timer events that differ only in the IntPar and StringPar
		/// suffix, so swapping them in the array would swap which name each value returns.
		/// </summary>
		GlobalEvent_SkillEvent_Skill_TimerEvent_IntPar	 =  26, 	// 技能计时器计时，伤害导出，事件包含整数参数
		GlobalEvent_SkillEvent_Skill_TimerEvent_StringPar	 =  27, // 技能计时器计时，伤害导出，事件包含字符串参数
		GlobalEvent_SkillEvent_Skill_Destoryed	 	 =  28,		// 技能已经销毁
		/// <summary>
		/// Value 29, Player_Command_Dead_Event; NPC_Command_Dead_Event at 36 carries the same death
		/// description but is a distinct name and index.
		/// </summary>
		GlobalEvent_Player_Command_Dead_Event		 =  29,		// 游戏角色死亡
		/// <summary>
		/// Value 30, Skill_ActionCheck_Event, is a different string from
		/// SkillEvent_SkillEvent_ActionCheck at 52, even though both carry the same description.
		/// </summary>
		GlobalEvent_Skill_ActionCheck_Event			 =  30,		// 技能条件检测事件
		GlobalEvent_Character_Command_HitDown_Event	 =  31,		// 游戏角色被小攻击击倒的事件
		GlobalEvent_Character_Command_Hited_Event	 =	32,		// 游戏角色被打事件
		/// <summary>
		/// Push names span three values: 33 here, 34 for PushAction_Finished_Event, and 91 for the
		/// separate PushActionIsEnd_Event further down.
		/// </summary>
		GlobalEvent_Character_Command_Push_Event	 =	33,		// 强制推动游戏角色的事件
		GlobalEvent_Character_Command_PushAction_Finished_Event	=	34,		// 角色被推动的过程已经结束
		GlobalEvent_NPC_Command_Demonstra_Event		 =	35,		// NPC 进行动作展示
		GlobalEvent_NPC_Command_Dead_Event			 =	36,		// 游戏角色死亡
		GlobalEvent_NPC_Command_Direct_Attack_Event	 =	37,		// 立刻进行攻击
		/// <summary>
		/// Value 38 uses the spelling Look_Attackt_Event, while NPC_Command_LookAt_Attack_Event at
		/// 95 is a different name, so string lookups must use the exact spelling of the one wanted.
		/// </summary>
		GlobalEvent_NPC_Command_Look_Attackt_Event	 =	38,		// 视野中发现 目标角色，进行攻击
		GlobalEvent_NPC_Command_MoveTo_Event		 =	39,		// 向目标点移动 攻击技能
		GlobalEvent_NPC_Command_RotateTo_Event		 =	40,		// 转向目标方向
		GlobalEvent_NPC_Command_Hited_Event			 =	41,		// 收到攻击
		GlobalEvent_NPC_Command_LookTo_Event		 =	42,		// 看向某个方向，然后执行 完美微笑待机动作
		GlobalEvent_NPC_Command_LookToFinished_Event =	43,		// 转向结束
		GlobalEvent_NPC_Command_SwitchSmoothLookIdle =	44,		// 进入智能待机状态，然后执行 完美微笑待机动作
		/// <summary>
		/// Buff events are spread out over 45, 46, 48, 49, 61, 64, 101, 105, 106, 117 and 123, so
		/// no single range check covers them.
		/// </summary>
		GlobalEvent_BuffEvent_Buff_Start             =  45,		// Buff 执行开始
		GlobalEvent_BuffEvent_Buff_Finished          =  46,		// Buff 执行结束
		GlobalEvent_SkillEvent_SkillToFriend_Hited   = 47,		// 技能作用到友方角色上
		GlobalEvent_BuffEvent_OwnedSkill_Finished    = 48,		// Buff 控制执行的技能已经完成
		GlobalEvent_BuffEvent_Release_Buffer         = 49,		// Buff 通知释放技能
		/// <summary>
		/// Values 50 and 51 are the two outcomes of the same path check and sit next to each other
		/// in both this enum and GlobalEventName.
		/// </summary>
		GlobalEvent_HasNextMovePath_Event            = 50,		// 移动通路检测发现还有下一个路径点
		GlobalEvent_HasNoNextMovePath_Event          = 51,		// 移动通路检测发现没有下一个路径点
		GlobalEvent_SkillEvent_SkillEvent_ActionCheck= 52,		// 技能条件检测事件
		/// <summary>
		/// Value 53, HitDownAndDead, is separate from both Character_Command_HitDown_Event at 31
		/// and NPC_Command_HitDown_Event at 54.
		/// </summary>
		GlobalEvent_Character_Command_HitDownAndDead_Event	= 53,	// 游戏角色已经死亡，并且出放倒在地上的动作
		GlobalEvent_NPC_Command_HitDown_Event		 = 54,		// NPC角色被击倒
		/// <summary>
		/// 55 and 56 form the Need/NotNeed pair for position sync; DirectSyncPosition_Event at 96
		/// is a third, separately numbered sync name.
		/// </summary>
		GlobalEvent_CharacterNeedSyncPosition_Event  = 55,		// 进行同步位置操作
		GlobalEvent_CharacterNotNeedSyncPosition_Event  = 56,	// 不进行同步位置操作
		GlobalEvent_Player_Command_MoveToNPC_Event   = 57,		// 玩家说话面对一个NPC
		GlobalEvent_Player_Command_MoveToNextArea_Event = 58,	// 角色切换区域操作
		GlobalEvent_Character_Command_HitJump_Event	= 59,		// 角色被击落跳跃的操作
		GlobalEvent_SkillEvent_NoneTargetHited       = 60,		// 技能直接发射到空地上
		GlobalEvent_BuffEvent_Character_HitedBuff    = 61,		// BuffAction_CharacterHited执行完毕的操作
		GlobalEvent_Character_Command_StopAction_Event = 62,	// 角色动作中断操作
		GlobalEvent_SkillTemplateIDError_Event		= 63,		// 角色召唤了一个模板ID错误的事件
		GlobalEvent_BuffEvent_Buff_Has_Error		= 64,		// Buff 执行出错，进入完成状态
		/// <summary>
		/// Value 65 is the last literal before the AI block; the next slot, 66, comes from
		/// AIEventIndicator rather than from a number written here.
		/// </summary>
		GlobalEvent_Character_Command_PlaySpecialAction_Event = 65,// 角色执行特殊动作

		/**===========================================================================================================**/
		/***	角色 AI 相关的事件
		/**===========================================================================================================**/
		GlobalEvent_AIEvent_STBY_Launch	=  (int)AIEventIndicator.AIEvent_STBY_Launch, 						// AI模块需要切换到 等待执行选择判断、执行动作准备的状态
		/// <summary>
		/// Each member in this block is the cast of its AIEventIndicator twin, so this one is 67.
		/// Editing AIEventIndicator renumbers these members automatically but leaves
		/// GlobalEventName unchanged, which would break the index match.
		/// </summary>
		GlobalEvent_AIEvent_MOVE_Launch = (int)AIEventIndicator.AIEvent_MOVE_Launch,							// AI模块需要切换到 位置移动的状态
		GlobalEvent_AIEvent_EXCEPTION_Launch = (int)AIEventIndicator.AIEvent_EXCEPTION_Launch,				// AI模块需要切换到 出现异常，(无法发现目标、技能发射失败\无法找到技能、远程技能发射出错) 的状态
		GlobalEvent_AIEvent_MOVESKILL_Launch= (int)AIEventIndicator.AIEvent_MOVESKILL_Launch,				// AI模块需要切换到 进行位置移动以及施放技能的状态
		GlobalEvent_AIEvent_MOVE_TIMER 		= (int)AIEventIndicator.AIEvent_MOVE_TIMER,						// 移动状态计时器
		/// <summary>
		/// Value 71 via the cast. The mirrored names keep the AIEventIndicator order because
		/// GlobalEventName lists the twelve AI strings in that same order from index 66.
		/// </summary>
		GlobalEvent_AIEvent_REACH_Launch	= (int)AIEventIndicator.AIEvent_REACH_Launch,					// AI模块需要切换到 到达目标点的状态	
		GlobalEvent_AIEvent_SKILL_Launch	= (int)AIEventIndicator.AIEvent_SKILL_Launch,						// AI模块需要切换到 技能状态	
		GlobalEvent_AIEvent_STBY_TIMER		= (int)AIEventIndicator.AIEvent_STBY_TIMER,							// Stby状态计时器
		GlobalEvent_AIEvent_LOCALPLAYER_HITED = (int)AIEventIndicator.AIEvent_LOCALPLAYER_HITED,							// 游戏角色接受到 玩家玩家 技能伤害引发的AI事件
		GlobalEvent_AIEvent_HOST_HITED = (int)AIEventIndicator.AIEvent_HOST_HITED,							// 游戏角色接受到 宠物召唤者 技能伤害引发的AI事件
		GlobalEvent_AIEvent_FRIEND_HITED = (int)AIEventIndicator.AIEvent_FRIEND_HITED,						// 游戏角色接受到 友方角色 技能伤害引发的AI事件
		/// <summary>
		/// Value 77 is the last value taken from AIEventIndicator; the two members after it,
		/// TerminateMove_Event at 78 and CharacterIsPlayHitAction_Event at 79, are written as
		/// literals.
		/// </summary>
		GlobalEvent_AIEvent_INIT_Launch = (int)AIEventIndicator.AIEvent_INIT_Launch,							// AI模块需要切换到 INIT状态

		/**===========================================================================================================**/
		/***	角色 终止移动的相关事件
		/**===========================================================================================================**/
		GlobalEvent_Character_Command_TerminateMove_Event = 78,				// 强制角色停止移动，仅限于角色移动没有结束的情况
		/**===========================================================================================================**/
		/***	其他事件
		/**===========================================================================================================**/
		GlobalEvent_CharacterIsPlayHitAction_Event = 79,					// 角色正在做受击动作
		/// <summary>
		/// 80 continues the literal run begun at 78; from here to the end each value is one more
		/// than the one before, ending at 134.
		/// </summary>
		GlobalEvent_CharacterIsPlayNormalAction_Event = 80,					// 角色正在做普通小攻击动作
		GlobalEvent_CharacterIsPlayHeavyHitAction_Event = 81, 				// 角色正在做大击打小攻击动作
		GlobalEvent_ActionSequenceFinished_Event = 82,						// 动作序列执行完成
		GlobalEvent_ValidAutoSkill_Event = 83,								// 角色的自动技能有效
		GlobalEvent_InvalidAutoSkill_Event = 84,							// 角色的自动技能无效
		GlobalEvent_SkillEvent_OwnedBuff_Finished = 85,						// 技能控制产生的Buff已经完成
		GlobalEvent_MoveActionFinished_Event = 86,							// 移动动作事件透传
		/// <summary>
		/// 87 and 88 are the two manual-input commands. These values are plain indices, not bit
		/// flags: 87 | 88 gives 95, which is NPC_Command_LookAt_Attack_Event, so OR-ing members
		/// yields an unrelated event.
		/// </summary>
		GlobalEvent_Manual_Command_MoveTo_Event = 87,						// 用户通过操纵产生的移动指令
		GlobalEvent_Manual_Command_FireSkill_Event = 88,					// 用户通过操纵产生发射技能的指令
		/// <summary>
		/// 89 and 90 are the ConfirmSkillExport variants of HitTarget at 8 and SkillToFriend_Hited
		/// at 47; each has its own index and is not an offset from the base event.
		/// </summary>
		GlobalEvent_SkillEvent_HitTarget_ConfirmSkillExport = 89,			// 目标受伤事件，等待危害技能发射
		GlobalEvent_SkillEvent_SkillToFriend_Hited_ConfirmSkillExport = 90,	// 技能作用到友方角色上，等待危害技能发射
		GlobalEvent_Character_Command_PushActionIsEnd_Event = 91,			// 对角色的击退动作是结束
		GlobalEvent_SkillEvent_SkillChantIsEnd = 92,						// 技能施法完成，进入施法完成的状态
		GlobalEvent_SkillEvent_SkillLeadingIsEnd = 93,						// 技能动作已经完成，进入引导状态
		GlobalEvent_Character_TouchedBlock_Event =	94,						// 角色行走到了阻挡上
		GlobalEvent_NPC_Command_LookAt_Attack_Event =	95,					// 视野中发现 目标角色，进行攻击
		GlobalEvent_Character_Command_DirectSyncPosition_Event = 96,		// 立刻进行位置移动
		/// <summary>
		/// The four LevelEvent values 97 to 100 are contiguous; three more level events sit apart
		/// at 130, 131 and 134.
		/// </summary>
		GlobalEvent_LevelEvent_LevelStart = 97,								// 关卡开始
		GlobalEvent_LevelEvent_MovieIsFinished = 98,						// 影片已经放映结束
		GlobalEvent_LevelEvent_EnemyGroupIsCleaned = 99,					// 关卡杀怪清除完毕
		GlobalEvent_LevelEvent_PlayerReachLevelPoint = 100,					// 玩家到达了关卡区域
		/// <summary>
		/// 101 is ReStart, distinct from Buff_Start at 45; both names are separate entries in
		/// GlobalEventName.
		/// </summary>
		GlobalEvent_BuffEvent_Buff_ReStart = 101,							// Buff 重新启动，将再次调用Buff内部的BuffEvent_Buff_Start函数
		GlobalEvent_Character_Command_HeavyHit_Event = 102,				// 远程击退
		GlobalEvent_Character_Command_IdleHited_Event = 103,	// 在IDLE状态受到小攻击
		GlobalEvent_MoveEvent_HasObstacleFarward = 104,			// 移动过程检测到前方存在障碍物
		GlobalEvent_BuffEvent_ReControl_Character = 105,		// 重新控制游戏角色状态
		GlobalEvent_BuffEvent_Character_ControlBuff_ContinueExec = 106,		// 控制Buff继续执行
		GlobalEvent_CameraEvent_Shake_Mode_6 = 107,							// 角色摄像机抖动事件
		/// <summary>
		/// CommonEvent01 to CommonEvent09 occupy 108 to 116, so CommonEventN has value 107 + N; for
		/// example, CommonEvent05 is 112.
		/// </summary>
		GlobalEvent_SkillEvent_Action_CommonEvent01 = 108,					// 动作公共事件01 配合 技能动作明细的 actionCommonEvent01 使用
		GlobalEvent_SkillEvent_Action_CommonEvent02 = 109,					// 动作公共事件02 配合 技能动作明细的 actionCommonEvent02 使用
		GlobalEvent_SkillEvent_Action_CommonEvent03 = 110,					// 动作公共事件03 配合 技能动作明细的 actionCommonEvent03 使用
		GlobalEvent_SkillEvent_Action_CommonEvent04 = 111,					// 动作公共事件04 配合 技能动作明细的 actionCommonEvent04 使用
		GlobalEvent_SkillEvent_Action_CommonEvent05 = 112,					// 动作公共事件05 配合 技能动作明细的 actionCommonEvent05 使用
		GlobalEvent_SkillEvent_Action_CommonEvent06 = 113,					// 动作公共事件06 配合 技能动作明细的 actionCommonEvent06 使用
		GlobalEvent_SkillEvent_Action_CommonEvent07 = 114,					// 动作公共事件07 配合 技能动作明细的 actionCommonEvent07 使用
		GlobalEvent_SkillEvent_Action_CommonEvent08 = 115,					// 动作公共事件08 配合 技能动作明细的 actionCommonEvent08 使用
		GlobalEvent_SkillEvent_Action_CommonEvent09 = 116,					// 动作公共事件09 配合 技能动作明细的 actionCommonEvent09 使用
		GlobalEvent_BuffEvent_Character_ControlBuff_NoRemainBuff = 117,		// Buff动作控制没有剩余Buff
		/// <summary>
		/// 118 selects the string ActionEvent_HeayHitAction_Stop in GlobalEventName, and name
		/// lookups must use that exact text.
		/// </summary>
		GlobalEvent_ActionEvent_HeayHitAction_Stop = 118,					// 小攻击过程中，收到了大攻击，导致立刻结束小攻击过程，立刻播放大击使用
		/// <summary>
		/// 119 and 120 form an adjacent start/stop pair for free manual movement.
		/// </summary>
		GlobalEvent_Character_Command_StartFreeManualMove_Event	 = 119,			// 自由行走开始
		GlobalEvent_Character_Command_StopFreeManualMove_Event	 = 120,			// 自由行走结束
		GlobalEvent_Character_Command_Revive_Event				 = 121,			// 角色原地复活
		GlobalEvent_ReturnToIdle_Event							 = 122,			// 返回到Idle状态
		GlobalEvent_BuffEvent_Character_BuffExecIsCancel		 = 123,			// Buff的执行被取消了
		/// <summary>
		/// 124 selects the string 1 and 125 the string 2 in GlobalEventName; each event name is
		/// exactly that one character.
		/// </summary>
		GlobalEvent_1								 = 124,								// 1
		GlobalEvent_2								 = 125,								// 2
		/// <summary>
		/// 126 is a separate entry from SkillEvent_Skill_Release_Attacker at 23, though both names
		/// end in Release_Attacker.
		/// </summary>
		GlobalEvent_SkillEvent_Skill_MasterForceRelease_Attacker = 126,			// NPC角色的技能已经完成，通知主人做点什么事情
		/// <summary>
		/// The names at 127 and 128 mirror Direct_Attack_Event at 37 and LookAt_Attack_Event at 95,
		/// but they are numbered separately at the end of the list.
		/// </summary>
		GlobalEvent_NPC_Command_Direct_PassiveSkill_Event	=	127,			// 立刻执行被动技能，NPC通用状态机使用
		GlobalEvent_NPC_Command_LookAt_PassiveSkill_Event	=	128,			// 在NPC保护模式下，看到自己的玩家遭到攻击后立即进行反击
		GlobalEvent_DynamicObjectEvent_BeizerPathIsEnd	= 129,					// 贝塞尔曲线通路已经走完
		GlobalEvent_LevelEvent_TriggerCharacterIsAllInvalid = 130,				// 关卡指定的触发角色已经全部无效
		GlobalEvent_LevelEvent_NavTriggerIsFired	= 131,						// 关卡指定的导航角色已经启动了导航通路
		/// <summary>
		/// 132 selects the string no and 133 the string yes; no comes before yes in both this enum
		/// and GlobalEventName.
		/// </summary>
		GlobalEvent_no	= 132,						// no
		GlobalEvent_yes	= 133,						// yes
		/// <summary>
		/// 134 is the highest value, so GlobalEventName needs exactly 135 entries. The comma after
		/// its last string adds no entry, because C# permits a trailing comma in an array
		/// initializer.
		/// </summary>
		GlobalEvent_LevelEvent_CustomLevelEvent	= 134						// 关卡事件
	};

	// 全局参数顺序
	public enum GlobalVarsNameIndicator{
		/// <summary>
		/// No member has an explicit value, so each value is its position counted from 0 and must
		/// equal the index of the same name, minus VarName_, in GlobalVarsName. The last member,
		/// VarName_World_UP, is 240, against an array of 241 strings. Inserting a member anywhere
		/// shifts every later value by one.
		/// </summary>
		VarName_AutoSkillErrorWaitTimeLenght,		// 自动技能检测出错之后，重新进行检测的等待时间
		VarName_DamonstraTimeLenght,				// 展示状态的时间长度
		VarName_JOYSTICK_MANUALMAXROTATIONSPEED,	// JOYSTICK 用户控制的最大角度变化速度
		VarName_ManualAutoGetTargetTiemLenght,		// 玩家进行手动操作的时候，自动锁定目标的时间周期
		/// <summary>
		/// Value 4 here, but MecanimaState_NormalizedTime sits at index 0 of
		/// GlobalMecanimaStateVarsName, so values of this enum must not be used to index that
		/// array.
		/// </summary>
		VarName_MecanimaState_NormalizedTime,		// 状态机在要转换为某一个状态前所处的时间，单位为秒
		/// <summary>
		/// Value 5; MecanimaState_PlayTimeStart appears only in GlobalVarsName and has no entry in
		/// the two Mecanim state arrays.
		/// </summary>
		VarName_MecanimaState_PlayTimeStart,		// 状态机用于获取播放动作的开始时间
		/// <summary>
		/// Value 6 here against index 1 in GlobalMecanimaStateVarsName, a second case where the two
		/// arrays place the same name differently.
		/// </summary>
		VarName_MecanimaState_TransitionDuration,	// 状态机在进行状态转换的时候所用的软过渡时间，单位是秒
		/// <summary>
		/// Value 7; the NPC_Idle names that follow take 8 to 12.
		/// </summary>
		VarName_MovePathNodeDeltaDistance,			// 角色移动的时候，认为是抵达结点位置的距离增量
		VarName_NPC_Idle_Smooth_Look_Speed,			// NPC直线状态切换速度
		VarName_NPC_Idle_Switch_TimeLength,			// NPC待机状态持续的时间长度
		VarName_NPC_Idle_Switch_TimeMax,			// NPC待机状态持续的时间长度最大值
		VarName_NPC_Idle_Switch_TimeMin,			// NPC待机状态持续的时间长度最小值
		VarName_NPC_Idle_Switch_TimeRange, 			// NPC待机状态持续的时间长度大的范围
		/// <summary>
		/// Value 13. Each string is matched as a whole, so this long name must be spelled
		/// identically in the enum and the array.
		/// </summary>
		VarName_RemoteSlaveSyncPositionMaxDistanceInSkillEvent,		// 进行技能发射的时候，远程从的主角坐标与本机计算出来的位置坐标相差这么大的时候，需要进行坐标纠正
		VarName_SkillAutoNormalTimeDelta, 			// 修正指定技能的动作播放速度，用于配合动作资源和技能效果
		/// <summary>
		/// The seven ACTIONTYPE names take 15 to 21 in alphabetical order, which puts UNKNOWN last
		/// at 21.
		/// </summary>
		VarName_ACTIONTYPE_COMMON,					// 通用动作
		VarName_ACTIONTYPE_HEAVYHIT,				// 大攻击受击动作
		VarName_ACTIONTYPE_HIT,						// 受击动作
		VarName_ACTIONTYPE_PUSH,					// 击退动作
		VarName_ACTIONTYPE_SKILL,					// 技能动作
		VarName_ACTIONTYPE_STATE,					// 状态
		VarName_ACTIONTYPE_UNKNOWN,					// 未知动作
		/// <summary>
		/// AI_MAINSTATE names occupy 22 to 30 and AI_WAITSTATE names 31 to 33. These are
		/// variable-name indices and share no numbering with AIEventIndicator, whose values start
		/// at 66.
		/// </summary>
		VarName_AI_MAINSTATE_EXCEPTION,				// 异常处理状态
		VarName_AI_MAINSTATE_INIT,					// AI 初始化状态
		VarName_AI_MAINSTATE_MOVE,					// 移动状态
		VarName_AI_MAINSTATE_MOVESKILL,				// 行进施放技能状态
		VarName_AI_MAINSTATE_REACH,					// 目标到达状态
		VarName_AI_MAINSTATE_READYMOVE,				// 进行移动并攻击状态
		VarName_AI_MAINSTATE_SKILL,					// 技能状态
		VarName_AI_MAINSTATE_STBY,					// 展示状态
		VarName_AI_MAINSTATE_UNKOWN,				// 未知
		VarName_AI_WAITSTATE_EXECMOVE,				// 运行移动状态
		VarName_AI_WAITSTATE_EXECMOVESKILL,			// 运行移动技能状态
		VarName_AI_WAITSTATE_EXECSKILL,				// 运行技能状态
		/// <summary>
		/// BUFFEXITTYPE names take 34 to 36 in alphabetical order, with BREAKOUT first.
		/// </summary>
		VarName_BUFFEXITTYPE_BREAKOUT,				// 强制退出Buff控制
		VarName_BUFFEXITTYPE_NORMAL,				// 正常结束Buff控制
		VarName_BUFFEXITTYPE_RELEASEBUFFER,			// 退出并缓冲面板指引的技能
		/// <summary>
		/// The two CHALLENGEMODE names are 37 and 38; the nine CHALLENGESELLTEMODE names follow at
		/// 39 to 47, with their strings spelled as here.
		/// </summary>
		VarName_CHALLENGEMODE_NORMAL,				// 副本挑战模式普通关卡
		VarName_CHALLENGEMODE_TOWER,				// 副本挑战模式爬塔
		VarName_CHALLENGESELLTEMODE_ACTIVITY_FAIL,	// 副本挑战模式 失败 事件
		VarName_CHALLENGESELLTEMODE_ACTIVITY_VICTORY,	// 副本挑战模式 活动 胜利事件
		VarName_CHALLENGESELLTEMODE_AREANA_FAIL,	// 副本挑战模式 失败 事件OK
		VarName_CHALLENGESELLTEMODE_AREANA_VICTORY,	// 副本挑战模式 竞技场 胜利事件OK
		VarName_CHALLENGESELLTEMODE_NORMAL_FAIL,	// 副本挑战模式 失败 事件
		VarName_CHALLENGESELLTEMODE_NORMAL_VICTORY,	// 副本挑战模式 胜利事件
		VarName_CHALLENGESELLTEMODE_TOWER_FAIL,		// 副本挑战模式 爬塔 失败事件
		VarName_CHALLENGESELLTEMODE_TOWER_LEVEL,	// 副本挑战模式 爬塔 升级事件
		VarName_CHALLENGESELLTEMODE_TOWER_VICTORY,	// 副本挑战模式 爬塔 胜利事件
		/// <summary>
		/// Value 48; with EmptySkillID at 49 and Formation_Num at 50, these are single settings
		/// between the mode names and the player values.
		/// </summary>
		VarName_DefaultSkillEffectTimeLenght_SkillAliveTime,			// 特效的默认存活周期
		VarName_EmptySkillID,										// 空白的技能ID，表示这个技能没有启用
		VarName_Formation_Num,										// 当前阵型的个数
		/// <summary>
		/// Player HP and MP are 51 and 52, while Global_Player_CharacterID is far away at 78, so
		/// player entries do not form one contiguous range.
		/// </summary>
		VarName_Global_Player_HP,									// (外部脚本用)当前游戏角色的HP数量
		VarName_Global_Player_MP,									// (外部脚本用)当前游戏角色的MP数量
		/// <summary>
		/// HIT_RET names take 53 to 56 in alphabetical order: CRITICAL, IMMUNE, MISS, NULL.
		/// </summary>
		VarName_HIT_RET_CRITICAL,									// 暴击
		VarName_HIT_RET_IMMUNE,										// 免疫
		VarName_HIT_RET_MISS,										// 误击
		VarName_HIT_RET_NULL,										// 无值
		/// <summary>
		/// Value 57 precedes the three indicator names at 58 to 60; MecanimaStateIndicator_Name
		/// sits apart from them at 79.
		/// </summary>
		VarName_MecanimaLayer_Base,									// 状态机当前层
		VarName_MecanimaStateIndicator_Dead,						// 死亡Indicator
		VarName_MecanimaStateIndicator_Default,						// 默认Indicator
		VarName_MecanimaStateIndicator_Paralysis,					// 定身Indicator
		/// <summary>
		/// The fourteen MonsterType names run from 61 (BattleBeast) to 74 (Unknown) in alphabetical
		/// order.
		/// </summary>
		VarName_MonsterType_BattleBeast,							// 伙伴 怪物类型
		VarName_MonsterType_BattleEntityTranAvatar,					// 形象替换伙伴 怪物类型
		VarName_MonsterType_Boss,									// 守卫Boss 怪物类型
		VarName_MonsterType_BuffMonster,							// BUFF怪物类型
		VarName_MonsterType_Dummy,									// 木桩Boss 怪物类型
		VarName_MonsterType_Elite,									// 精英 怪物类型
		VarName_MonsterType_GuardNPC,								// NPC 怪物类型
		VarName_MonsterType_Hero,									// 英雄 怪物类型
		VarName_MonsterType_HeroGuardian,							// 英雄守护者 怪物类型
		VarName_MonsterType_MainCityNPC,							// NPC 主城某些普通NPC 怪物类型
		VarName_MonsterType_Normal,									// 普通 怪物类型
		VarName_MonsterType_Resource,								// 资源怪 怪物类型
		VarName_MonsterType_Summon,									// 召唤怪 怪物类型
		VarName_MonsterType_Unknown,								// 未知 怪物类型
		/// <summary>
		/// SkillExportType_Type1 to Type3 are 75 to 77, so TypeN has value 74 + N.
		/// </summary>
		VarName_SkillExportType_Type1,								// 技能直接伤害
		VarName_SkillExportType_Type2,								// 技能持续伤害
		VarName_SkillExportType_Type3,								// 技能连击伤害
		/// <summary>
		/// Value 78. GlobalEventIndicator also uses 78, for TerminateMove_Event, but the two enums
		/// index different arrays, so their numbers are not interchangeable.
		/// </summary>
		VarName_Global_Player_CharacterID,							// 当前玩家的角色ID
		VarName_MecanimaStateIndicator_Name,						// 状态机指示器的名称
		/// <summary>
		/// From here to VarName_MecanimaState_Walk, the entries follow GlobalMecanimaStateVarsName
		/// from its index 2 onward. Within this block, the GlobalVarsName index equals the Mecanim
		/// index + 78, so HeavyHitDead is 80 here and 2 there.
		/// </summary>
		VarName_MecanimaState_HeavyHitDead,							// 大击倒死亡动作名称
		VarName_MecanimaState_HitDown,								// 击倒动作名称
		VarName_MecanimaState_HitDownHit,							// 倒地不起被打
		VarName_MecanimaState_HitDownIdle,							// 倒地不起动作名称
		VarName_MecanimaState_HitDownKnock,							// 倒地不起起身
		/// <summary>
		/// Hit_1 to Hit_4 are 85 to 88, so Hit_N has value 84 + N.
		/// </summary>
		VarName_MecanimaState_Hit_1,								// 受击动作序列1
		VarName_MecanimaState_Hit_2,								// 受击动作序列2
		VarName_MecanimaState_Hit_3,								// 受击动作序列3
		VarName_MecanimaState_Hit_4,								// 受击动作序列4
		VarName_MecanimaState_Idle,									// Idle状态变量
		VarName_MecanimaState_IdlePose,								// 展示动作名称
		VarName_MecanimaState_Jump,									// 跳跃动作名称
		VarName_MecanimaState_KingLoadPose,							// 公爵展示姿势动作名称
		VarName_MecanimaState_KingLoadShow,							// 特殊角色的展示动作名称
		/// <summary>
		/// 94 and 95 are Knock and KnockDown, distinct strings despite sharing a description;
		/// KnockHit, KnockStand and KnockStandPose follow at 96 to 98.
		/// </summary>
		VarName_MecanimaState_Knock,								// 推倒动作名称
		VarName_MecanimaState_KnockDown,							// 推倒动作名称
		VarName_MecanimaState_KnockHit,								// 击退受击动作序列
		VarName_MecanimaState_KnockStand,							// 起身动作名称
		VarName_MecanimaState_KnockStandPose,						// 起身后展示姿势动作名称
		VarName_MecanimaState_Revive,								// 复活动作名称
		VarName_MecanimaState_Roll,									// 翻滚动作名称
		/// <summary>
		/// Run is 101 and Run1 is 102; the suffix is part of the string, so the two are looked up
		/// separately.
		/// </summary>
		VarName_MecanimaState_Run,									// 普通跑动Run状态变量
		VarName_MecanimaState_Run1,									// 普通跑动Run状态变量
		VarName_MecanimaState_Show,									// 准备好进行游戏
		/// <summary>
		/// Skill01 to Skill50 fill 104 to 153, so SkillN has value 103 + N; Skill10 is 113. The
		/// strings keep two-digit zero padding, so Skill1 would not match Skill01.
		/// </summary>
		VarName_MecanimaState_Skill01,								// 技能动作序列1
		VarName_MecanimaState_Skill02,								// 技能动作序列2
		VarName_MecanimaState_Skill03,								// 技能动作序列3
		VarName_MecanimaState_Skill04,								// 技能动作序列4
		VarName_MecanimaState_Skill05,								// 技能动作序列5
		VarName_MecanimaState_Skill06,								// 技能动作序列6
		VarName_MecanimaState_Skill07,								// 技能动作序列7
		VarName_MecanimaState_Skill08,								// 技能动作序列8
		VarName_MecanimaState_Skill09,								// 技能动作序列9
		VarName_MecanimaState_Skill10,								// 技能动作序列10
		VarName_MecanimaState_Skill11,								// 技能动作序列11
		VarName_MecanimaState_Skill12,								// 技能动作序列12
		VarName_MecanimaState_Skill13,								// 技能动作序列13
		VarName_MecanimaState_Skill14,								// 技能动作序列14
		VarName_MecanimaState_Skill15,								// 技能动作序列15
		VarName_MecanimaState_Skill16,								// 技能动作序列16
		VarName_MecanimaState_Skill17,								// 技能动作序列17
		VarName_MecanimaState_Skill18,								// 技能动作序列18
		VarName_MecanimaState_Skill19,								// 技能动作序列19
		VarName_MecanimaState_Skill20,								// 技能动作序列20
		VarName_MecanimaState_Skill21,								// 技能动作序列21
		VarName_MecanimaState_Skill22,								// 技能动作序列22
		VarName_MecanimaState_Skill23,								// 技能动作序列23
		VarName_MecanimaState_Skill24,								// 技能动作序列24
		VarName_MecanimaState_Skill25,								// 技能动作序列25
		VarName_MecanimaState_Skill26,								// 技能动作序列26
		VarName_MecanimaState_Skill27,								// 技能动作序列27
		VarName_MecanimaState_Skill28,								// 技能动作序列28
		VarName_MecanimaState_Skill29,								// 技能动作序列29
		VarName_MecanimaState_Skill30,								// 技能动作序列30
		VarName_MecanimaState_Skill31,								// 技能动作序列31
		VarName_MecanimaState_Skill32,								// 技能动作序列32
		VarName_MecanimaState_Skill33,								// 技能动作序列33
		VarName_MecanimaState_Skill34,								// 技能动作序列34
		VarName_MecanimaState_Skill35,								// 技能动作序列35
		VarName_MecanimaState_Skill36,								// 技能动作序列36
		VarName_MecanimaState_Skill37,								// 技能动作序列37
		VarName_MecanimaState_Skill38,								// 技能动作序列38
		VarName_MecanimaState_Skill39,								// 技能动作序列39
		VarName_MecanimaState_Skill40,								// 技能动作序列40
		VarName_MecanimaState_Skill41,								// 技能动作序列41
		VarName_MecanimaState_Skill42,								// 技能动作序列42
		VarName_MecanimaState_Skill43,								// 技能动作序列43
		VarName_MecanimaState_Skill44,								// 技能动作序列44
		VarName_MecanimaState_Skill45,								// 技能动作序列45
		VarName_MecanimaState_Skill46,								// 技能动作序列46
		VarName_MecanimaState_Skill47,								// 技能动作序列47
		VarName_MecanimaState_Skill48,								// 技能动作序列48
		VarName_MecanimaState_Skill49,								// 技能动作序列49
		VarName_MecanimaState_Skill50,								// 技能动作序列50
		/// <summary>
		/// SpecialSkill01 to SpecialSkill50 fill 154 to 203, so SpecialSkillN is 153 + N; in
		/// GlobalMecanimaStateVarsName the same names sit at 76 to 125.
		/// </summary>
		VarName_MecanimaState_SpecialSkill01,						// 特殊技能动作序列1
		VarName_MecanimaState_SpecialSkill02,						// 特殊技能动作序列2
		VarName_MecanimaState_SpecialSkill03,						// 特殊技能动作序列3
		VarName_MecanimaState_SpecialSkill04,						// 特殊技能动作序列4
		VarName_MecanimaState_SpecialSkill05,						// 特殊技能动作序列5
		VarName_MecanimaState_SpecialSkill06,						// 特殊技能动作序列6
		VarName_MecanimaState_SpecialSkill07,						// 特殊技能动作序列7
		VarName_MecanimaState_SpecialSkill08,						// 特殊技能动作序列8
		VarName_MecanimaState_SpecialSkill09,						// 特殊技能动作序列9
		VarName_MecanimaState_SpecialSkill10,						// 特殊技能动作序列10
		VarName_MecanimaState_SpecialSkill11,						// 特殊技能动作序列11
		VarName_MecanimaState_SpecialSkill12,						// 特殊技能动作序列12
		VarName_MecanimaState_SpecialSkill13,						// 特殊技能动作序列13
		VarName_MecanimaState_SpecialSkill14,						// 特殊技能动作序列14
		VarName_MecanimaState_SpecialSkill15,						// 特殊技能动作序列15
		VarName_MecanimaState_SpecialSkill16,						// 特殊技能动作序列16
		VarName_MecanimaState_SpecialSkill17,						// 特殊技能动作序列17
		VarName_MecanimaState_SpecialSkill18,						// 特殊技能动作序列18
		VarName_MecanimaState_SpecialSkill19,						// 特殊技能动作序列19
		VarName_MecanimaState_SpecialSkill20,						// 特殊技能动作序列20
		VarName_MecanimaState_SpecialSkill21,						// 特殊技能动作序列21
		VarName_MecanimaState_SpecialSkill22,						// 特殊技能动作序列22
		VarName_MecanimaState_SpecialSkill23,						// 特殊技能动作序列23
		VarName_MecanimaState_SpecialSkill24,						// 特殊技能动作序列24
		VarName_MecanimaState_SpecialSkill25,						// 特殊技能动作序列25
		VarName_MecanimaState_SpecialSkill26,						// 特殊技能动作序列26
		VarName_MecanimaState_SpecialSkill27,						// 特殊技能动作序列27
		VarName_MecanimaState_SpecialSkill28,						// 特殊技能动作序列28
		VarName_MecanimaState_SpecialSkill29,						// 特殊技能动作序列29
		VarName_MecanimaState_SpecialSkill30,						// 特殊技能动作序列30
		VarName_MecanimaState_SpecialSkill31,						// 特殊技能动作序列31
		VarName_MecanimaState_SpecialSkill32,						// 特殊技能动作序列32
		VarName_MecanimaState_SpecialSkill33,						// 特殊技能动作序列33
		VarName_MecanimaState_SpecialSkill34,						// 特殊技能动作序列34
		VarName_MecanimaState_SpecialSkill35,						// 特殊技能动作序列35
		VarName_MecanimaState_SpecialSkill36,						// 特殊技能动作序列36
		VarName_MecanimaState_SpecialSkill37,						// 特殊技能动作序列37
		VarName_MecanimaState_SpecialSkill38,						// 特殊技能动作序列38
		VarName_MecanimaState_SpecialSkill39,						// 特殊技能动作序列39
		VarName_MecanimaState_SpecialSkill40,						// 特殊技能动作序列40
		VarName_MecanimaState_SpecialSkill41,						// 特殊技能动作序列41
		VarName_MecanimaState_SpecialSkill42,						// 特殊技能动作序列42
		VarName_MecanimaState_SpecialSkill43,						// 特殊技能动作序列43
		VarName_MecanimaState_SpecialSkill44,						// 特殊技能动作序列44
		VarName_MecanimaState_SpecialSkill45,						// 特殊技能动作序列45
		VarName_MecanimaState_SpecialSkill46,						// 特殊技能动作序列46
		VarName_MecanimaState_SpecialSkill47,						// 特殊技能动作序列47
		VarName_MecanimaState_SpecialSkill48,						// 特殊技能动作序列48
		VarName_MecanimaState_SpecialSkill49,						// 特殊技能动作序列49
		VarName_MecanimaState_SpecialSkill50,						// 特殊技能动作序列50
		/// <summary>
		/// 204 to 212 hold the nine remaining Mecanim names, StandardDead through Walk, matching
		/// indices 126 to 134 of the Mecanim arrays.
		/// </summary>
		VarName_MecanimaState_StandardDead,							// 死亡动作名称
		VarName_MecanimaState_Statue,								// 绑定动作名称
		VarName_MecanimaState_Stun,									// 晕眩动作名称
		VarName_MecanimaState_ToMap,								// 进入传送门动作名称
		VarName_MecanimaState_TurnLeft,								// 左转动作名称
		VarName_MecanimaState_TurnRight,							// 右转动作名称
		VarName_MecanimaState_Victory,								// 胜利动作名称
		VarName_MecanimaState_VictoryEnd,							// 结束动作名称
		/// <summary>
		/// Value 212, Walk, ends the Mecanim block here and is also the last string of both
		/// GlobalMecanimaStateVarsName and GlobalMecanimaStateVarsValue.
		/// </summary>
		VarName_MecanimaState_Walk,									// 普通行走walk状态变量
		/// <summary>
		/// The twenty NAVBLOCK_SPACE names take 213 to 232 in text order, not numeric order: 0 and
		/// 1 come first, then 10 to 19, then 2 to 9.
		/// </summary>
		VarName_NAVBLOCK_SPACE_0,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_1,									// 阻挡状态层
		/// <summary>
		/// NAVBLOCK_SPACE_10 is 215, right after _1 at 214, so adding a space number to 213 gives
		/// the right value only for spaces 0 and 1.
		/// </summary>
		VarName_NAVBLOCK_SPACE_10,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_11,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_12,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_13,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_14,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_15,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_16,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_17,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_18,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_19,									// 阻挡状态层
		/// <summary>
		/// NAVBLOCK_SPACE_2 is 225. For spaces 2 to 9 the value is 223 + N, and for spaces 10 to 19
		/// it is 205 + N.
		/// </summary>
		VarName_NAVBLOCK_SPACE_2,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_3,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_4,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_5,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_6,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_7,									// 阻挡状态层
		VarName_NAVBLOCK_SPACE_8,									// 阻挡状态层
		/// <summary>
		/// 232 closes the NAVBLOCK range with space 9.
		/// </summary>
		VarName_NAVBLOCK_SPACE_9,									// 阻挡状态层
		/// <summary>
		/// Position names follow at 233 to 239, in the same order as their strings in
		/// GlobalVarsName.
		/// </summary>
		VarName_Global_Player_LogicPosition,						// 玩家的逻辑位置
		VarName_Global_Player_UnityHitPosition,						// 玩家的虚拟击打位置
		VarName_Global_Player_UnityPosition,						// 玩家的Unity位置
		/// <summary>
		/// 236 and 237 use the Gobal_ spelling in both the enum and the string, and lookups by text
		/// must use it as written.
		/// </summary>
		VarName_Gobal_ManualRootGroundPosition,						// 用户手动控制的自由移动产生的背景坐标
		VarName_Gobal_ManualRootPosition,							// 用户手动控制的自由移动产生的位置
		VarName_JOYSTICK_MANUALFOLLOW_POSITION,						// 用户操纵的游戏角色位置
		/// <summary>
		/// Value 239; Player_Position is its own entry, separate from Global_Player_UnityPosition
		/// at 235 and Global_Player_LogicPosition at 233.
		/// </summary>
		VarName_Player_Position,									// 玩家的位置
		/// <summary>
		/// 240 is the last value, so GlobalVarsName must hold 241 names. Casting a larger number to
		/// this enum compiles, but using it as an index throws IndexOutOfRangeException.
		/// </summary>
		VarName_World_UP,											// 世界方向坐标
	};
}
