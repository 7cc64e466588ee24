/*
 * Erases every level entity whose ID is above the summon-monster pool maximum plus 10000 and at
 * most the level-buff pool maximum. The loop walks a copy of the entity list, so erasing entries
 * during the loop cannot disturb the enumeration.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡Buff怪：ID取自cCharacterManager.UniqueLevelBuffMonsterID的号段，结算时全部清除
/// </summary>
public static class BuffMonsterModule
{
    public static void EraseLevelBuffMonster()
    {
        ulong minID = cCharacterManager.GlobalSummonMonsterIDPoolMAXValue + 10000ul;
        foreach (GameBattleEntity entity in new List<GameBattleEntity>(GameEntityManager.AllLevelEntitieList))
        {
            // The lower bound is exclusive and the upper bound is inclusive.
            if (entity.ID > minID && entity.ID <= cCharacterManager.GlobalLevelBuffMonsterIDPoolMAXValue)
                GameEntityManager.EraseGameEntity(entity.ID);
        }
    }
}
