/// <summary>
/// 英雄/怪物配置用到的枚举 (LocalPlayerControler 等处按数值与表格字段比较).
/// </summary>
public partial class CharacterConfigDefine
{
    /// <summary>
    /// 英雄技能槽 (HeroStruct.Spells 的下标, 槽位1-4); COMMON 也是 SpellStruct3.SkillType 的普通技能值.
    /// </summary>
    public enum SpellType
    {
        COMMON = 1,     // 槽位1
        FORCE = 2,      // 槽位2
        INGNORE = 3,    // 槽位3
        PASSIVITY = 4,  // 槽位4
    }

    /// <summary>
    /// 英雄状态. QUALITY_MAX 是星级上限, 同 HeroStarRequest.STAR_MAX (PiecesRequest 按星级取下标).
    /// </summary>
    public enum ServantState
    {
        NORMAL = 0,     // 0 and 1 are chosen here: no file gives them
        ATBATTLE = 1,
        QUALITY_MAX = (int)HeroStarRequest.STAR_MAX,
    }

    /// <summary>
    /// 英雄品质上限: UIRoleMateBaseInfo.GetRankString 给出品质 1-19.
    /// </summary>
    public enum ServantQuality
    {
        QUALITY_MAX = 19,
    }

    /// <summary>
    /// 品质颜色 (rank), 同 UICommon.GetRankByType / GetNameColorByRank:
    /// 0黑(灰) 1白 2绿 3蓝 4紫 5橙 6红 7金.
    /// </summary>
    public enum ColorReward
    {
        COLOR_NOIDEA = 0,
        COLOR_WHITE = 1,
        COLOR_GREEN = 2,
        COLOR_BLUE = 3,
        COLOR_PURPLE = 4,
        COLOR_ORANGE = 5,
        COLOR_READ = 6,
        COLOR_GOLD = 7,
    }

    /// <summary>
    /// 武器颜色对应的 ColorStruct 编号 (与品质 rank 同号: 6红 7金); 粉色没有文件给出, 取下一个 8.
    /// </summary>
    public enum ColorUgrade
    {
        COLOR_READ = (int)ColorReward.COLOR_READ,
        COLOR_GOLD = (int)ColorReward.COLOR_GOLD,
        COLOR_PINK = 8,
    }

    /// <summary>
    /// 装备槽范围 (6个槽, 满6件算齐全); 值为此处所取.
    /// </summary>
    public enum ItemManagerProfessional
    {
        Def_Sword = 1,
        Def_UniversalEquipment = 6,
    }

    /// <summary>
    /// MonsterBasic.HideUI: 0 显示全部 (UIMonsterTipComponent 以 HideUI > 0 为隐藏).
    /// </summary>
    public enum ExbitionType
    {
        TYPE_CHARACTER = 0,
    }

    /// <summary>
    /// 召唤物 EnableBeLocked: 0 (关) 不可被锁定; 1, 2 为此处所取.
    /// </summary>
    public enum Summon_BeLocked
    {
        Summon_Unlock = 0,
        Summon_LockToEnemy = 1,
        Summon_LockToOwner = 2,
    }

    /// <summary>
    /// 召唤物 IsDead: 1 随主人死亡.
    /// </summary>
    public enum Summon_IsDead
    {
        IsDead = 1,
    }
}
