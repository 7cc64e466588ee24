/*
 * Maps a fixed set of Mecanim animation states to their short names, full paths and hashes, so
 * callers can play or recognize a state by an enum value instead of a literal string. Each
 * MecanimaState_Indicator value is also the index of its string in MecanimaState_Name, and every
 * lookup, cache and subset array here rests on that one-to-one order. Full names are "Base Layer."
 * plus the short name, hashed with Animator.StringToHash. The forward arrays and the reverse
 * dictionaries are each built on the first call that needs them and then kept in static fields.
 * Transition names and hashes are cached per from/to pair as they are requested, and two helpers
 * return an Animator to Idle, one by blending and one by jumping.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds only static and const members, so every cache below is shared by all callers; the name and
/// hash tables are filled at most once per run, while the two transition caches grow by one entry
/// per new pair.
/// </summary>
public class MecanimaControlParameter
{
	/// <summary>
	/// Layer index passed to CrossFade and Play in the idle helpers; the full names built below
	/// only match states on a layer named as in MecanimaState_BaseLayerWithDot.
	/// </summary>
	public const int MecanimaLayer_BaseIndicator = 0;
	public const float MecanimaState_ActionStartTime = 0.0f;
	public const float MecanimaState_CrossFadeLenght = 0.2f;
	/// <summary>
	/// Passed to CrossFade in SwitchToIdle as the normalized transition duration, so the blend
	/// lasts a tenth of the Idle state's length rather than 0.1 seconds.
	/// </summary>
	public const float MecanimaState_TransitionDuration = 0.1f;
	/// <summary>
	/// Passed to CrossFade in SwitchToIdle as the normalized time offset, so Idle begins 10% into
	/// its clip; ForceSwitchToIdle passes 0 instead and starts from the first frame.
	/// </summary>
	public const float MecanimaState_NormalizedTime = 0.1f;

	/// <summary>
	/// Numbered 0 to 6 in declaration order, with ACTIONTYPE_UNKNOWN as 0, the value a field of
	/// this type holds before it is assigned.
	/// </summary>
	public enum ACTIONTYPE
	{
	    ACTIONTYPE_UNKNOWN = 0,
	    ACTIONTYPE_HIT,
	    ACTIONTYPE_PUSH,
	    ACTIONTYPE_SPECIALSKILL,
	    ACTIONTYPE_SKILL,
	    ACTIONTYPE_STATE,
	    ACTIONTYPE_COMMON,
	};

	/// <summary>
	/// The nonzero values are negative multiples of 1000, so they never equal a
	/// MecanimaState_Indicator value, which runs from 0 to 141; DEFAULT is 0, the same number as
	/// MecanimaState_StandardDead. Int copies of all five are kept in the
	/// MecanimaStateIndicatorValue_ fields below.
	/// </summary>
	public enum ACTION_MAINSTATE
	{
	    DEFAULT = 0,
	    STANDARDDEAD = -1000,
	    HEAVYHITDEAD = -2000,
	    KNOCKHITDEAD = -3000,
	    PARALYSIS = -5000,
	};

    /// <summary>
    /// Each value is the index of its string in MecanimaState_Name: StandardDead is 0, Idle 6, Run
    /// 9, Skill01 41, SpecialSkill01 91 and LingZangShow1 141, for 142 names in all. A new state
    /// has to go at the same position in both lists. Inserting one in the middle shifts every later
    /// value, and then every lookup below returns the wrong name or hash for those states.
    /// </summary>
    public enum MecanimaState_Indicator
    {
        /// <summary>
        /// StandardDead (0) and HeavyHitDead (1) are the only two values GetDeadActionName
        /// recognizes.
        /// </summary>
        MecanimaState_StandardDead,
        MecanimaState_HeavyHitDead,
        /// <summary>
        /// Hit_1 to Hit_4 must stay consecutive (2 to 5), because GetHitActionName picks a random
        /// number between the first and the last and reads the name at that index.
        /// </summary>
        MecanimaState_Hit_1,
        MecanimaState_Hit_2,
        MecanimaState_Hit_3,
        MecanimaState_Hit_4,
        /// <summary>
        /// Idle (6) is the state both idle helpers play, by reading MecanimaState_Name at this
        /// index.
        /// </summary>
        MecanimaState_Idle,
        MecanimaState_IdlePose,
        MecanimaState_ToMap,
        MecanimaState_Run,
        // Chosen here: an alias of Run (the move actions Run, Run1, RunWithMount all contain "Run");
        // the explicit value keeps the numbering of the members after it.
        MecanimaState_MoveIndicator = MecanimaState_Run,
        MecanimaState_Run1,
        MecanimaState_Knock,
        MecanimaState_KnockHit,
        MecanimaState_KnockDown,
        MecanimaState_KnockStand,
        MecanimaState_KnockStandPose,
        MecanimaState_KnockDead,
        MecanimaState_HitDown,
        MecanimaState_HitDownHit,
        MecanimaState_HitDownKnock,
        MecanimaState_HitDownIdle,
        MecanimaState_Victory,
        MecanimaState_VictoryEnd,
        MecanimaState_Jump,
        MecanimaState_Stun,
        MecanimaState_Roll,
        MecanimaState_Walk,
        MecanimaState_Show,
        MecanimaState_Revive,
        MecanimaState_Kneel,
        MecanimaState_KneelIdle,
        MecanimaState_Muse,
        MecanimaState_TurnLeft,
        MecanimaState_TurnRight,
        /// <summary>
        /// The four WithMount states take values 34 to 37, and their names all end in
        /// MountActionKeyWord.
        /// </summary>
        MecanimaState_IdleWithMount,
        MecanimaState_IdlePoseWithMount,
        MecanimaState_RunWithMount,
        MecanimaState_ShowWithMount,
        MecanimaState_Statue,
        MecanimaState_KingLoadShow,
        MecanimaState_KingLoadPose,
        /// <summary>
        /// Skill01 to Skill50 take values 41 to 90, and SpecialSkill01 to SpecialSkill50 take 91 to
        /// 140; the two-digit names line up one to one with these members.
        /// </summary>
        MecanimaState_Skill01,
        MecanimaState_Skill02,
        MecanimaState_Skill03,
        MecanimaState_Skill04,
        MecanimaState_Skill05,
        MecanimaState_Skill06,
        MecanimaState_Skill07,
        MecanimaState_Skill08,
        MecanimaState_Skill09,
        MecanimaState_Skill10,
        MecanimaState_Skill11,
        MecanimaState_Skill12,
        MecanimaState_Skill13,
        MecanimaState_Skill14,
        MecanimaState_Skill15,
        MecanimaState_Skill16,
        MecanimaState_Skill17,
        MecanimaState_Skill18,
        MecanimaState_Skill19,
        MecanimaState_Skill20,
        MecanimaState_Skill21,
        MecanimaState_Skill22,
        MecanimaState_Skill23,
        MecanimaState_Skill24,
        MecanimaState_Skill25,
        MecanimaState_Skill26,
        MecanimaState_Skill27,
        MecanimaState_Skill28,
        MecanimaState_Skill29,
        MecanimaState_Skill30,
        MecanimaState_Skill31,
        MecanimaState_Skill32,
        MecanimaState_Skill33,
        MecanimaState_Skill34,
        MecanimaState_Skill35,
        MecanimaState_Skill36,
        MecanimaState_Skill37,
        MecanimaState_Skill38,
        MecanimaState_Skill39,
        MecanimaState_Skill40,
        MecanimaState_Skill41,
        MecanimaState_Skill42,
        MecanimaState_Skill43,
        MecanimaState_Skill44,
        MecanimaState_Skill45,
        MecanimaState_Skill46,
        MecanimaState_Skill47,
        MecanimaState_Skill48,
        MecanimaState_Skill49,
        MecanimaState_Skill50,
        MecanimaState_SpecialSkill01,
        MecanimaState_SpecialSkill02,
        MecanimaState_SpecialSkill03,
        MecanimaState_SpecialSkill04,
        MecanimaState_SpecialSkill05,
        MecanimaState_SpecialSkill06,
        MecanimaState_SpecialSkill07,
        MecanimaState_SpecialSkill08,
        MecanimaState_SpecialSkill09,
        MecanimaState_SpecialSkill10,
        MecanimaState_SpecialSkill11,
        MecanimaState_SpecialSkill12,
        MecanimaState_SpecialSkill13,
        MecanimaState_SpecialSkill14,
        MecanimaState_SpecialSkill15,
        MecanimaState_SpecialSkill16,
        MecanimaState_SpecialSkill17,
        MecanimaState_SpecialSkill18,
        MecanimaState_SpecialSkill19,
        MecanimaState_SpecialSkill20,
        MecanimaState_SpecialSkill21,
        MecanimaState_SpecialSkill22,
        MecanimaState_SpecialSkill23,
        MecanimaState_SpecialSkill24,
        MecanimaState_SpecialSkill25,
        MecanimaState_SpecialSkill26,
        MecanimaState_SpecialSkill27,
        MecanimaState_SpecialSkill28,
        MecanimaState_SpecialSkill29,
        MecanimaState_SpecialSkill30,
        MecanimaState_SpecialSkill31,
        MecanimaState_SpecialSkill32,
        MecanimaState_SpecialSkill33,
        MecanimaState_SpecialSkill34,
        MecanimaState_SpecialSkill35,
        MecanimaState_SpecialSkill36,
        MecanimaState_SpecialSkill37,
        MecanimaState_SpecialSkill38,
        MecanimaState_SpecialSkill39,
        MecanimaState_SpecialSkill40,
        MecanimaState_SpecialSkill41,
        MecanimaState_SpecialSkill42,
        MecanimaState_SpecialSkill43,
        MecanimaState_SpecialSkill44,
        MecanimaState_SpecialSkill45,
        MecanimaState_SpecialSkill46,
        MecanimaState_SpecialSkill47,
        MecanimaState_SpecialSkill48,
        MecanimaState_SpecialSkill49,
        MecanimaState_SpecialSkill50,
        /// <summary>
        /// Last value, 141; it appears in MecanimaState_CityEntityModelSpecialBind but not in
        /// MecanimaState_BattleEntityAction.
        /// </summary>
        MecanimaState_LingZangShow1,
    };
    //用于Play方法进行Animation播放的对应状态名称字符串
    public static readonly string[] MecanimaState_Name =
    {
        //BEG 战斗
        "StandardDead",//0
        "HeavyHitDead",
        "Hit_1",
        "Hit_2",
        "Hit_3",
        "Hit_4",
        "Idle",
        "IdlePose",
        "ToMap",
        "Run",
        "Run1",
        "Knock",
        "KnockHit",
        "KnockDown",
        "KnockStand",
        "KnockStandPose",
        "KnockDead",
        "HitDown",
        "HitDownHit",
        "HitDownKnock",
        "HitDownIdle",
        "Victory",
        "VictoryEnd",
        "Jump",
        "Stun",
        "Roll",
        //城镇NPC
        "Walk",//26
        "Show",
        //城镇玩家特有，复活/膝盖弯曲/膝盖弯曲IDLE/思考
        "Revive",//28
        "Kneel",
        "KneelIdle",
        "Muse",
        //Left-right turn
        "TurnLeft",
        "TurnRight",
        "IdleWithMount",
        "IdlePoseWithMount",
        "RunWithMount",
        "ShowWithMount",
        "Statue",//仅英雄雕像特有
        //主城帝王雷欧出场
        "KingLoadShow",
        "KingLoadPose",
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
        //灵匕铸剑出场特殊Idle
        "LingZangShow1",
    };

    /// <summary>
    /// Subset of states in enum order: every value from 0 to 24 (StandardDead through Stun), then
    /// Show, Revive, Kneel, KneelIdle, Muse, TurnLeft, TurnRight, Statue and every Skill and
    /// SpecialSkill. It leaves out Roll, Walk, the four WithMount states, KingLoadShow,
    /// KingLoadPose and LingZangShow1. Like the other arrays here, readonly fixes only the
    /// reference, so its elements can still be overwritten by any caller.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_BattleEntityAction = {
                                                                                            MecanimaState_Indicator.MecanimaState_StandardDead,
                                                                                            MecanimaState_Indicator.MecanimaState_HeavyHitDead,
                                                                                            MecanimaState_Indicator.MecanimaState_Hit_1,
                                                                                            MecanimaState_Indicator.MecanimaState_Hit_2,
                                                                                            MecanimaState_Indicator.MecanimaState_Hit_3,
                                                                                            MecanimaState_Indicator.MecanimaState_Hit_4,
                                                                                            MecanimaState_Indicator.MecanimaState_Idle,
                                                                                            MecanimaState_Indicator.MecanimaState_IdlePose,
                                                                                            MecanimaState_Indicator.MecanimaState_ToMap,
                                                                                            MecanimaState_Indicator.MecanimaState_Run,
                                                                                            MecanimaState_Indicator.MecanimaState_Run1,
                                                                                            MecanimaState_Indicator.MecanimaState_Knock,
                                                                                            MecanimaState_Indicator.MecanimaState_KnockHit,
                                                                                            MecanimaState_Indicator.MecanimaState_KnockDown,
                                                                                            MecanimaState_Indicator.MecanimaState_KnockStand,
                                                                                            MecanimaState_Indicator.MecanimaState_KnockStandPose,
                                                                                            MecanimaState_Indicator.MecanimaState_KnockDead,
                                                                                            MecanimaState_Indicator.MecanimaState_HitDown,
                                                                                            MecanimaState_Indicator.MecanimaState_HitDownHit,
                                                                                            MecanimaState_Indicator.MecanimaState_HitDownKnock,
                                                                                            MecanimaState_Indicator.MecanimaState_HitDownIdle,
                                                                                            MecanimaState_Indicator.MecanimaState_Victory,
                                                                                            MecanimaState_Indicator.MecanimaState_VictoryEnd,
                                                                                            MecanimaState_Indicator.MecanimaState_Jump,
                                                                                            MecanimaState_Indicator.MecanimaState_Stun,
                                                                                            MecanimaState_Indicator.MecanimaState_Show,
                                                                                            MecanimaState_Indicator.MecanimaState_Revive,
                                                                                            MecanimaState_Indicator.MecanimaState_Kneel,
                                                                                            MecanimaState_Indicator.MecanimaState_KneelIdle,
                                                                                            MecanimaState_Indicator.MecanimaState_Muse,
                                                                                            MecanimaState_Indicator.MecanimaState_TurnLeft,
                                                                                            MecanimaState_Indicator.MecanimaState_TurnRight,
                                                                                            MecanimaState_Indicator.MecanimaState_Statue,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill01,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill02,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill03,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill04,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill05,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill06,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill07,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill08,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill09,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill10,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill11,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill12,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill13,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill14,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill15,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill16,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill17,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill18,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill19,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill20,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill21,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill22,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill23,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill24,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill25,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill26,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill27,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill28,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill29,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill30,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill31,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill32,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill33,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill34,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill35,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill36,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill37,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill38,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill39,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill40,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill41,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill42,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill43,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill44,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill45,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill46,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill47,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill48,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill49,
                                                                                            MecanimaState_Indicator.MecanimaState_Skill50,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill01,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill02,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill03,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill04,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill05,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill06,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill07,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill08,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill09,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill10,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill11,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill12,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill13,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill14,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill15,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill16,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill17,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill18,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill19,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill20,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill21,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill22,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill23,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill24,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill25,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill26,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill27,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill28,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill29,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill30,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill31,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill32,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill33,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill34,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill35,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill36,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill37,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill38,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill39,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill40,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill41,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill42,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill43,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill44,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill45,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill46,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill47,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill48,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill49,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill50
                                                                                        };
    /// <summary>
    /// Idle, IdlePose, Show and Statue plus the two KingLoad states. Like the other SpecialBind
    /// arrays it holds indicator values, and each one maps to its string through
    /// MecanimaState_Name.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_ShowModelSpecialBind = {
                                                                                            MecanimaState_Indicator.MecanimaState_Idle,
                                                                                            MecanimaState_Indicator.MecanimaState_IdlePose,
                                                                                            MecanimaState_Indicator.MecanimaState_Show,
                                                                                            MecanimaState_Indicator.MecanimaState_Statue,
                                                                                            MecanimaState_Indicator.MecanimaState_KingLoadShow,
                                                                                            MecanimaState_Indicator.MecanimaState_KingLoadPose
                                                                                        };

    /// <summary>
    /// The same first three states as the show-model list, without Statue or the KingLoad pair.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_CityNPCSpecialBind = {
                                                                                            MecanimaState_Indicator.MecanimaState_Idle,
                                                                                            MecanimaState_Indicator.MecanimaState_IdlePose,
                                                                                            MecanimaState_Indicator.MecanimaState_Show,
                                                                                        };
    /// <summary>
    /// Uses the plain Run state (9), not RunWithMount (36); the only WithMount state in any of
    /// these bind lists is IdleWithMount, in the rider list below.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_MountModelSpecialBind = {
                                                                                            MecanimaState_Indicator.MecanimaState_Idle,
                                                                                            MecanimaState_Indicator.MecanimaState_IdlePose,
                                                                                            MecanimaState_Indicator.MecanimaState_Show,
                                                                                            MecanimaState_Indicator.MecanimaState_Run,
                                                                                        };

    /// <summary>
    /// A single entry, Idle; MecanimaState_MovieModelSpecialBind holds the same one state.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_HeroCityGuardianModelSpecialBind = {
                                                                                            MecanimaState_Indicator.MecanimaState_Idle,
                                                                                        };

    /// <summary>
    /// Ten states, the widest of the bind lists. It adds the movement states Run, Run1 and Walk,
    /// both turns, LingZangShow1 and one skill, SpecialSkill02 (value 92), to the Idle, IdlePose
    /// and Show base.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_CityEntityModelSpecialBind = {
                                                                                            MecanimaState_Indicator.MecanimaState_Idle,
                                                                                            MecanimaState_Indicator.MecanimaState_IdlePose,
                                                                                            MecanimaState_Indicator.MecanimaState_Show,
                                                                                            MecanimaState_Indicator.MecanimaState_Run,
                                                                                            MecanimaState_Indicator.MecanimaState_Run1,
                                                                                            MecanimaState_Indicator.MecanimaState_Walk,
                                                                                            MecanimaState_Indicator.MecanimaState_TurnLeft,
                                                                                            MecanimaState_Indicator.MecanimaState_TurnRight,
                                                                                            MecanimaState_Indicator.MecanimaState_LingZangShow1,
                                                                                            MecanimaState_Indicator.MecanimaState_SpecialSkill02
                                                                                        };
    public static readonly MecanimaState_Indicator[] MecanimaState_MovieModelSpecialBind = {
                                                                                            MecanimaState_Indicator.MecanimaState_Idle,
                                                                                        };
    /// <summary>
    /// Only IdleWithMount (34), whose name ends in MountActionKeyWord.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_RiderModelSpecialBind = {
                                                                                            MecanimaState_Indicator.MecanimaState_IdleWithMount,
                                                                                        };
    /// <summary>
    /// Suffix shared by IdleWithMount, IdlePoseWithMount, RunWithMount and ShowWithMount; a
    /// substring match on it finds exactly those four entries in MecanimaState_Name.
    /// </summary>
    public static readonly string MountActionKeyWord = "WithMount";
    //----------------------------------------------
    private static string[] MecanimaState_FullName = null;
    /// <summary>
    /// Filled on the first call to GetFullMecanimaStateCode: entry i is the Animator.StringToHash
    /// of "Base Layer." plus MecanimaState_Name[i], and null means not built yet.
    /// MecanimaState_FullName above is its string counterpart, filled by the enum overload of
    /// GetFullMecanimaStateName.
    /// </summary>
    private static int[] MecanimaState_FullNameHashCode = null;
    /// <summary>
    /// Short name to full name. It is also the null test InitLookBackDict uses as its guard, so all
    /// five dictionaries are created together and filled in one pass.
    /// </summary>
    private static Dictionary<string, string> MecanimaState_FullNameDict = null;
    /// <summary>
    /// Full-path hash to full name, read by the int overload of GetFullMecanimaStateName; both
    /// hash-keyed maps use an IntCompare instance as their key comparer.
    /// </summary>
    private static Dictionary<int, string> MecanimaState_HashToFullNameDict = null;
    /// <summary>
    /// Full-path hash to short name, read by GetStandardMecanimaStateName.
    /// </summary>
    private static Dictionary<int, string> MecanimaState_HashToStandardNameDict = null;
    /// <summary>
    /// Full name to hash and, on the next line, short name to hash; both are filled in the same
    /// pass with the same full-path hash as their value.
    /// </summary>
    private static Dictionary<string, int> MecanimaState_FullNameDictToHash = null;
    private static Dictionary<string, int> MecanimaState_StandardNameDictToHash = null;
    //==============================================
    public static readonly string MecanimaState_BaseLayer = "Base Layer";
    /// <summary>
    /// Prefix of every full state path: "Base Layer." + "Run" gives "Base Layer.Run", and that full
    /// string is what gets hashed. Changing it changes every cached name and hash built below, in
    /// all three builders.
    /// </summary>
    public static readonly string MecanimaState_BaseLayerWithDot = "Base Layer.";
    /// <summary>
    /// Prefix shared by the four hit state names, Hit_1 to Hit_4.
    /// </summary>
    public static readonly string MecanimaState_ActionPrefix_Hit = "Hit_";
    /// <summary>
    /// Separator used to join two full state names into a transition name, e.g. "Base Layer.Idle
    /// -&gt; Base Layer.Run".
    /// </summary>
    public static readonly string MecanimaState_Transition_Middle_Flag = " -> ";
    public static readonly string MecanimaState_ActionAddon_Dead = "_Dead";
    /// <summary>
    /// Public cache written by GetTransitionFullName. The outer key is the from state's full name,
    /// the inner key is the to state's full name, and the value is the joined transition string. It
    /// only grows, one entry per distinct pair requested, up to 142 × 142 pairs.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> MecanimaState_TransitionFullNameDict = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Same shape as the dictionary above, but it holds the hash of the joined string and is filled
    /// only by GetTransitionFullNameHashCode, so the two caches fill independently of each other.
    /// </summary>
    public static Dictionary<string, Dictionary<string, int>> MecanimaState_TransitionFullNameHashCodeDict = new Dictionary<string, Dictionary<string, int>>();
    /// <summary>
    /// Int copies of the ACTION_MAINSTATE values (0, -1000, -2000, -3000, -5000), so they can be
    /// compared with integers without a cast at each use.
    /// </summary>
    public static readonly int MecanimaStateIndicatorValue_Default = (int)ACTION_MAINSTATE.DEFAULT;
    public static readonly int MecanimaStateIndicatorValue_StandardDead = (int)ACTION_MAINSTATE.STANDARDDEAD;
    public static readonly int MecanimaStateIndicatorValue_HeavyHitDead = (int)ACTION_MAINSTATE.HEAVYHITDEAD;
    public static readonly int MecanimaStateIndicatorValue_KnockHitDead = (int)ACTION_MAINSTATE.KNOCKHITDEAD;
    public static readonly int MecanimaStateIndicatorValue_Paralysis = (int)ACTION_MAINSTATE.PARALYSIS;
    /// <summary>
    /// Name that MecanimaStateIndicator_Name returns and MecanimaStateIndicator_Name_Code hashes.
    /// </summary>
    public const string mMecanimaStateIndicator_Name = "MainState";
    private static string mMecanimaStateIndicator_FullName = string.Empty;
    /// <summary>
    /// int.MinValue marks the hash as not computed yet; the getter replaces it on the first read.
    /// </summary>
    private static int mMecanimaStateIndicator_Name_Code = int.MinValue;
    /// <summary>
    /// Equal to MecanimaState_Name[0] and [1]; GetDeadActionName returns one of these two.
    /// </summary>
    public const string StandardDeadAction = "StandardDead";
    public const string HeavyHitDeadAction = "HeavyHitDead";

    /// <summary>
    /// Returns the const unchanged.
    /// </summary>
    public static string MecanimaStateIndicator_Name
    {
        get { return mMecanimaStateIndicator_Name; }
    }
    /// <summary>
    /// Hashes "MainState" with Animator.StringToHash on the first read and returns the stored int
    /// after that, so callers pass a hash to Animator calls instead of hashing the string each
    /// time.
    /// </summary>
    public static int MecanimaStateIndicator_Name_Code 
    { 
        get
        {
            // If the hash itself were int.MinValue, this test would stay true and the string would
            // be hashed on every read; the returned value is the same either way.
            if (mMecanimaStateIndicator_Name_Code == int.MinValue)
            {
                mMecanimaStateIndicator_Name_Code = Animator.StringToHash(MecanimaControlParameter.MecanimaStateIndicator_Name);
            }
            return mMecanimaStateIndicator_Name_Code;
        }
    }

    /// <summary>
    /// Maps a dead type, given as a MecanimaState_Indicator value, to its action name: 0 gives
    /// "StandardDead" and 1 gives "HeavyHitDead". ACTION_MAINSTATE numbers such as -1000 are not
    /// matched, and every value other than 0 or 1 yields string.Empty.
    /// </summary>
    public static string GetDeadActionName(int _deadType)
    {
        switch (_deadType)
        {
            case (int)MecanimaState_Indicator.MecanimaState_StandardDead:
                return StandardDeadAction;
            case (int)MecanimaState_Indicator.MecanimaState_HeavyHitDead:
                return HeavyHitDeadAction;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns a state's full-path hash and builds the whole hash table on the first call. Each
    /// entry hashes the string GetFullMecanimaStateName gives for the same index, so this first
    /// call also triggers that method's own lazy build. The enum value is used directly as the
    /// index, so a value outside 0 to 141 throws IndexOutOfRangeException rather than returning a
    /// sentinel.
    /// </summary>
    public static int GetFullMecanimaStateCode(MecanimaControlParameter.MecanimaState_Indicator _index)
    {
        if (MecanimaState_FullNameHashCode == null)
        {
            // Sized from the name array, not from the enum, so there is one slot per name string.
            MecanimaState_FullNameHashCode = new int[MecanimaState_Name.Length];
            for (int index = 0; index < MecanimaState_FullNameHashCode.Length; ++index)
            {
                // Casting the counter back to the enum picks the enum overload of
                // GetFullMecanimaStateName; an int argument would bind to the hash overload and
                // look the counter up as a hash.
                MecanimaState_FullNameHashCode[index] = Animator.StringToHash(GetFullMecanimaStateName((MecanimaState_Indicator)index));
            }
        }
        // Later calls skip the build and do a single array read.
        return MecanimaState_FullNameHashCode[(int)_index];
    }
    
    /// <summary>
    /// Returns "Base Layer." plus the short name for an enum value, e.g. MecanimaState_Run (9)
    /// gives "Base Layer.Run". MecanimaState_MoveIndicator returns the same string because it is
    /// also 9. A value outside the array throws IndexOutOfRangeException.
    /// </summary>
    public static string GetFullMecanimaStateName(MecanimaControlParameter.MecanimaState_Indicator _index)
    {
        if (MecanimaState_FullName == null)
        {
            // The strings for all states are built at once, so every later call is a plain array
            // read.
            MecanimaState_FullName = new string[MecanimaState_Name.Length];
            for (int index = 0; index < MecanimaState_FullName.Length; ++index)
            {
                //BEG Logic
                MecanimaState_FullName[index] = MecanimaState_BaseLayerWithDot + MecanimaState_Name[index];
                //END Logic
            }
        }
        return MecanimaState_FullName[(int)_index];
    }

    /// <summary>
    /// Builds the five lookup dictionaries in one pass over MecanimaState_Name, once, guarded by
    /// MecanimaState_FullNameDict being null. Dictionary.Add throws ArgumentException on a repeated
    /// key, so two equal names, or two full names with the same hash, would stop the build partway.
    /// Because the guard field is assigned before the loop, later calls would then skip the build
    /// and work with partly filled maps.
    /// </summary>
    private static void InitLookBackDict()
    {
        if (MecanimaState_FullNameDict == null)
        {
            MecanimaState_FullNameDict = new Dictionary<string, string>();
            // The constructor argument is the key comparer for both maps keyed by hash.
            MecanimaState_HashToFullNameDict = new Dictionary<int, string>(new IntCompare());
            MecanimaState_FullNameDictToHash = new Dictionary<string,int>();
            MecanimaState_HashToStandardNameDict = new Dictionary<int, string>(new IntCompare());
            MecanimaState_StandardNameDictToHash = new Dictionary<string, int>();
            for (int index = 0; index < MecanimaState_Name.Length; ++index)
            {
                // This is the same string the enum overload of GetFullMecanimaStateName produces,
                // so hashes from the two paths agree.
                string fullName = MecanimaState_BaseLayerWithDot + MecanimaState_Name[index];
                MecanimaState_FullNameDict.Add(MecanimaState_Name[index], fullName);
                // E.g. "Base Layer.Idle" is hashed once here; that hash is the key of both reverse
                // maps and the value of both name-to-hash maps.
                int hashCode = Animator.StringToHash(fullName);
                MecanimaState_HashToFullNameDict.Add(hashCode, fullName);
                MecanimaState_HashToStandardNameDict.Add(hashCode, MecanimaState_Name[index]);
                MecanimaState_FullNameDictToHash.Add(fullName, hashCode);
                MecanimaState_StandardNameDictToHash.Add(MecanimaState_Name[index], hashCode);
            }
        }
    }

    /// <summary>
    /// Looks up the full path for a short state name, e.g. "Hit_2" gives "Base Layer.Hit_2". The
    /// match is exact and case-sensitive under the default string comparer. An unknown name, or an
    /// already full name such as "Base Layer.Idle", returns string.Empty, and a null name makes
    /// TryGetValue throw ArgumentNullException.
    /// </summary>
    public static string GetFullMecanimaStateName(string _stateName)
    {
        InitLookBackDict();
        string _ret = null;
        if (MecanimaState_FullNameDict.TryGetValue(_stateName, out _ret))
        {
            return _ret;
        }
        return string.Empty;
    }

    /// <summary>
    /// Reverse lookup: given the full-path hash of a listed state, it returns that state's full
    /// name, and any other int returns string.Empty. Every int argument binds to this overload, so
    /// passing (int)MecanimaState_Indicator.MecanimaState_Idle looks up the number 6 as a hash, not
    /// the Idle state.
    /// </summary>
    public static string GetFullMecanimaStateName(int _hashCode)
    {
        InitLookBackDict();
        string _ret = null;
        if (MecanimaState_HashToFullNameDict.TryGetValue(_hashCode, out _ret))
        {
            return _ret;
        }
        return string.Empty;
    }

    /// <summary>
    /// Same lookup as above but it returns the short name, e.g. the hash of "Base Layer.Run" gives
    /// "Run". The key has to be a full-path hash; the hash of a short name alone misses and yields
    /// string.Empty.
    /// </summary>
    public static string GetStandardMecanimaStateName(int _hashCode)
    {
        InitLookBackDict();
        string _ret = null;
        if (MecanimaState_HashToStandardNameDict.TryGetValue(_hashCode, out _ret))
        {
            return _ret;
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds the transition string "&lt;from full name&gt; -&gt; &lt;to full name&gt;" for two
    /// states and caches it per pair, e.g. Idle to Run gives "Base Layer.Idle -&gt; Base
    /// Layer.Run". The first request for a from state creates its inner dictionary, a new to state
    /// for a known from state adds to that dictionary, and a repeated pair returns the cached
    /// string.
    /// </summary>
    public static string GetTransitionFullName(MecanimaControlParameter.MecanimaState_Indicator _from, MecanimaControlParameter.MecanimaState_Indicator _to)
    { 
        string _from_name = GetFullMecanimaStateName(_from);
        // The enum overload returns an entry of the prebuilt name array, so these checks return
        // string.Empty only if that entry is empty; an out-of-range value throws before reaching
        // them.
        if (string.IsNullOrEmpty(_from_name))
        {
            return string.Empty;
        }
        string _to_name = GetFullMecanimaStateName(_to);
        if (string.IsNullOrEmpty(_to_name))
        {
            return string.Empty;
        }
        if (MecanimaState_TransitionFullNameDict.ContainsKey(_from_name))
        {
            Dictionary<string, string> _sub = MecanimaState_TransitionFullNameDict[_from_name];
            if (_sub.ContainsKey(_to_name))
            {
                return _sub[_to_name];
            }
            // The string is joined only on a cache miss and then stored, so repeated requests for
            // a pair return the same instance.
            string _tmp = _from_name + MecanimaControlParameter.MecanimaState_Transition_Middle_Flag + _to_name;
            _sub.Add(_to_name, _tmp);
            return _tmp;
        }
        else
        {
            // A first request for this from state: the new inner dictionary starts with this one
            // pair before being added to the outer cache.
            string _tmp = _from_name + MecanimaControlParameter.MecanimaState_Transition_Middle_Flag + _to_name;
            Dictionary<string, string> _sub = new Dictionary<string, string>();
            _sub.Add(_to_name, _tmp);
            MecanimaState_TransitionFullNameDict.Add(_from_name, _sub);
            return _tmp;
        }
    }
    
    /// <summary>
    /// Same pair cache as GetTransitionFullName, but it stores Animator.StringToHash of the joined
    /// string, e.g. the hash of "Base Layer.Idle -&gt; Base Layer.Run". It returns -1 instead of
    /// string.Empty for an empty state name, and it neither reads nor fills the string cache.
    /// </summary>
    public static int GetTransitionFullNameHashCode(MecanimaControlParameter.MecanimaState_Indicator _from, MecanimaControlParameter.MecanimaState_Indicator _to)
    { 
        string _from_name = GetFullMecanimaStateName(_from);
        if (string.IsNullOrEmpty(_from_name))
        {
            return -1;
        }
        string _to_name = GetFullMecanimaStateName(_to);
        if (string.IsNullOrEmpty(_to_name))
        {
            return -1;
        }
        if (MecanimaState_TransitionFullNameHashCodeDict.ContainsKey(_from_name))
        {
            Dictionary<string, int> _sub = MecanimaState_TransitionFullNameHashCodeDict[_from_name];
            if (_sub.ContainsKey(_to_name))
            {
                return _sub[_to_name];
            }
            string _tmp = _from_name + MecanimaControlParameter.MecanimaState_Transition_Middle_Flag + _to_name;
            // Hashed once per new pair; later calls for the pair return the stored int without
            // hashing again.
            int _ret = Animator.StringToHash(_tmp);
            _sub.Add(_to_name, _ret);
            return _ret;
        }
        else
        {
            string _tmp = _from_name + MecanimaControlParameter.MecanimaState_Transition_Middle_Flag + _to_name;
            // A first request for this from state: its inner dictionary is created holding just
            // this pair's hash.
            int _ret = Animator.StringToHash(_tmp);
            Dictionary<string, int> _sub = new Dictionary<string, int>();
            _sub.Add(_to_name, _ret);
            MecanimaState_TransitionFullNameHashCodeDict.Add(_from_name, _sub);
            return _ret;
        }
    }
    /**
     *  get hit action name
     * */ 
    public static string GetHitActionName()
    {
        // Picks one of the four hit names at random. Random.Range with float bounds returns a
        // value from 2.0 (Hit_1) to 5.99 inclusive, and the int cast truncates it to 2, 3, 4 or 5,
        // so the result is "Hit_1" to "Hit_4". Using 0.99 rather than 1 keeps the top from
        // reaching 6, which would read "Idle"; it also makes Hit_4's range 0.99 wide against 1.0
        // for each of the other three.
        return MecanimaState_Name[(int)Random.Range((float)MecanimaState_Indicator.MecanimaState_Hit_1, (float)(MecanimaState_Indicator.MecanimaState_Hit_4) + 0.99f)];
    }

    /// <summary>
    /// Blends the Animator into Idle by its short name after restoring playback speed to 1, so an
    /// Animator that was slowed or stopped does not keep that speed in Idle. A null Animator
    /// returns at once.
    /// </summary>
    public static void SwitchToIdle(Animator _ani)
    {
        if (_ani == null)
        {
            return;
        }
        // The test only skips a needless write when the speed is already 1.
        if (_ani.speed != 1.0f)
        {
            _ani.speed = 1.0f;
        }
        // CrossFade on layer 0 with a normalized duration of 0.1, entering Idle at normalized time
        // 0.1; the current state keeps playing under the blend until it completes, unlike Play in
        // ForceSwitchToIdle.
        _ani.CrossFade(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle], MecanimaControlParameter.MecanimaState_TransitionDuration, MecanimaControlParameter.MecanimaLayer_BaseIndicator, MecanimaControlParameter.MecanimaState_NormalizedTime);
    }

    /// <summary>
    /// Switches to Idle with no blend: Play on layer 0 at normalized time 0 starts the Idle clip
    /// from its first frame at once. As in SwitchToIdle, the speed is reset to 1 first and a null
    /// Animator returns at once.
    /// </summary>
    public static void ForceSwitchToIdle(Animator _ani)
    {
        if (_ani == null)
        {
            return;
        }
        if (_ani.speed != 1.0f)
        {
            _ani.speed = 1.0f;
        }
        // Passes the short name "Idle"; Animator.Play accepts a state name within the given layer,
        // so the "Base Layer." prefix is not needed here.
        _ani.Play(MecanimaControlParameter.MecanimaState_Name[(int)MecanimaControlParameter.MecanimaState_Indicator.MecanimaState_Idle], MecanimaControlParameter.MecanimaLayer_BaseIndicator, 0.0f);
    }
}
