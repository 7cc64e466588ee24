/// <summary>
/// A character's AI settings, filled from the hero and monster tables by cCharacterManager: which
/// algorithm runs, which decision blocks are skipped and which skill types each block may use, the
/// manual field radius and the disposition (hit-and-run, safe range, dodge) ranges.
/// </summary>
public class AIConfigDataDefine
{
    /// <summary>
    /// When set, no AI rolls skills: every AI decision moves instead.
    /// </summary>
    public static bool GlobalDisableAIRollSkill = false;

    public const AIAlgorithmDefine.AIType AI_Default = AIAlgorithmDefine.AIType.NPCAI_NORMAL;
    public const float ManualFieldDefault = 10f;

    public const bool Skip_SpecialEvent_Default = false;
    public const bool Skip_FriendBlock1_Default = false;
    public const bool Skip_FriendBlock2_Default = false;
    public const bool Skip_FriendBlock3_Default = false;
    public const bool Skip_FriendBlock4_Default = false;
    public const bool Skip_FriendBlock5_Default = false;
    public const bool Skip_EnemyBlock1_Default = false;
    public const bool Skip_EnemyBlock2_Default = false;
    public const bool Skip_EnemyBlock3_Default = false;
    public const bool Skip_EnemyBlock4_Default = false;
    public const bool Skip_EnemyBlock5_Default = false;

    /// <summary>
    /// The skill type each block rolls its skill from (iCharacterControllerBaseInterface.Skill takes
    /// it): the friend blocks the cure, dispel and buff skills, the enemy blocks the explosion,
    /// dispel, debuff and harm skills and last the normal attack. A type no skill slot holds (the
    /// unknown type) gives no skill, and the block falls through.
    /// </summary>
    public const int SkillTypeFilter_FriendBlock1_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_FRIENDCURESKILL;
    public const int SkillTypeFilter_FriendBlock2_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_FRIENDDISPELSKILL;
    public const int SkillTypeFilter_FriendBlock3_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_FRIENDBUFFSKILL;
    public const int SkillTypeFilter_FriendBlock4_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
    public const int SkillTypeFilter_FriendBlock5_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
    public const int SkillTypeFilter_EnemyBlock1_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYEXPLOSION;
    public const int SkillTypeFilter_EnemyBlock2_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYDISPELSKILL;
    public const int SkillTypeFilter_EnemyBlock3_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYDEBUFFSKILL;
    public const int SkillTypeFilter_EnemyBlock4_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_ENEMYHARMSKILL;
    public const int SkillTypeFilter_EnemyBlock5_Default = (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL;

    public AIAlgorithmDefine.AIType AI = AI_Default;

    public bool Skip_SpecialEvent;
    public bool Skip_FriendBlock1;
    public bool Skip_FriendBlock2;
    public bool Skip_FriendBlock3;
    public bool Skip_FriendBlock4;
    public bool Skip_FriendBlock5;
    public bool Skip_EnemyBlock1;
    public bool Skip_EnemyBlock2;
    public bool Skip_EnemyBlock3;
    public bool Skip_EnemyBlock4;
    public bool Skip_EnemyBlock5;
    public bool Skip_AIDisposition;

    public int SkillTypeFilter_FriendBlock1;
    public int SkillTypeFilter_FriendBlock2;
    public int SkillTypeFilter_FriendBlock3;
    public int SkillTypeFilter_FriendBlock4;
    public int SkillTypeFilter_FriendBlock5;
    public int SkillTypeFilter_EnemyBlock1;
    public int SkillTypeFilter_EnemyBlock2;
    public int SkillTypeFilter_EnemyBlock3;
    public int SkillTypeFilter_EnemyBlock4;
    public int SkillTypeFilter_EnemyBlock5;

    public float ManualField = ManualFieldDefault;
    public bool AIDisposition_EnableHitAndRun;
    public float AIDisposition_SafeRang;
    public bool AIDisposition_EnableDodge;
    public float AIDisposition_DodgeRang;
}
