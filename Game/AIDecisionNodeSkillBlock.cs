/// <summary>
/// The numbered skill blocks of the tree. A node kind of the blocks (switch, skill confirmation,
/// target filter, skill exec module, target checks) is one class; which block a node serves comes
/// from its construction parameter's Self: the kind's members run EnemyBlock1-5, then FriendBlock1-5
/// (AIDecisionNodeDefine), and this reads the block's switches in the character's AIConfig.
/// </summary>
public static class AIDecisionNodeSkillBlock
{
    public const int BlockCount = 5;

    /// <summary>
    /// 0-4 for EnemyBlock1-5, 5-9 for FriendBlock1-5, 10 for the special event, counted from the
    /// kind's first member.
    /// </summary>
    public static int Index(AIDecisionNodeDefine.AIDecision _self, AIDecisionNodeDefine.AIDecision _kindEnemyBlock1)
    {
        return (int)_self - (int)_kindEnemyBlock1;
    }

    public static bool IsEnemyBlock(int _index)
    {
        return _index >= 0 && _index < BlockCount;
    }

    public static bool Skip(AIConfigDataDefine _config, int _index)
    {
        switch (_index)
        {
            case 0: return _config.Skip_EnemyBlock1;
            case 1: return _config.Skip_EnemyBlock2;
            case 2: return _config.Skip_EnemyBlock3;
            case 3: return _config.Skip_EnemyBlock4;
            case 4: return _config.Skip_EnemyBlock5;
            case 5: return _config.Skip_FriendBlock1;
            case 6: return _config.Skip_FriendBlock2;
            case 7: return _config.Skip_FriendBlock3;
            case 8: return _config.Skip_FriendBlock4;
            case 9: return _config.Skip_FriendBlock5;
            case 10: return _config.Skip_SpecialEvent;
        }
        return true;
    }

    /// <summary>
    /// The skill type the block rolls its skill from (iCharacterControllerBaseInterface.Skill).
    /// </summary>
    public static int SkillTypeFilter(AIConfigDataDefine _config, int _index)
    {
        switch (_index)
        {
            case 0: return _config.SkillTypeFilter_EnemyBlock1;
            case 1: return _config.SkillTypeFilter_EnemyBlock2;
            case 2: return _config.SkillTypeFilter_EnemyBlock3;
            case 3: return _config.SkillTypeFilter_EnemyBlock4;
            case 4: return _config.SkillTypeFilter_EnemyBlock5;
            case 5: return _config.SkillTypeFilter_FriendBlock1;
            case 6: return _config.SkillTypeFilter_FriendBlock2;
            case 7: return _config.SkillTypeFilter_FriendBlock3;
            case 8: return _config.SkillTypeFilter_FriendBlock4;
            case 9: return _config.SkillTypeFilter_FriendBlock5;
        }
        return (int)SkillControllerContextConfigData.SkillType.SKILLTYPE_UNKOWNSKILL;
    }
}
