/*
 * Maps each space ID and trigger group ID to a list of level-tiered attribute operations and looks
 * up the one that applies at a given player level. The map is built lazily on the first access to
 * the private property, from the SpaceLevelUp records loaded through ViSealedXMLHashDB. Both
 * public methods go through that property, so either one can be the first call.
 */
using System.Collections.Generic;

public class LevelAttributeOperationModule
{
    public LevelAttributeOperationModule()
	{
	}

    /// <summary>
    /// Null until first read; once built it stays non-null, even if empty, so the data is never
    /// reloaded.
    /// </summary>
    private static Dictionary<int, Dictionary<int, PlayLevelAttributeOperation[]>> mPlayLevelAttributeOperationDataDict = null;

    /// <summary>
    /// True only when the space had at least one group with both non-empty triggers and non-empty
    /// operations.
    /// </summary>
    public static bool VerifySpaceHasPlayLevelAttributeOperation(int _SpaceID)
    {
        return PlayLevelAttributeOperationDataDict.ContainsKey(_SpaceID);
    }

    public static PlayLevelAttributeOperation QueryPlayLevelAttributeOperation(int _SpaceID,
                                                                               int _TriggerGroupID,
                                                                               int _PlayerLevel)
    {
        Dictionary<int, PlayLevelAttributeOperation[]> tmpSpaceDict;
        if (PlayLevelAttributeOperationDataDict.TryGetValue(_SpaceID, out tmpSpaceDict) == true)
        {
            PlayLevelAttributeOperation[] tmpPLAODatas;
            if (tmpSpaceDict.TryGetValue(_TriggerGroupID, out tmpPLAODatas) == true)
            {
                // Scans downward and returns the entry after the highest earlier entry whose
                // PlayerLevel is below the player's level. The last entry's own PlayerLevel is
                // never compared. With levels [10,20,30]: level 25 gives 30, 15 gives 20, 5 gives
                // 10, and 35 gives 30. The result means "first tier at or above the level" only if
                // the array is in ascending order.
                if (tmpPLAODatas.Length > 1)
                {
                    for (int tmpCount = (tmpPLAODatas.Length - 2); tmpCount >= 0; tmpCount--)
                    {
                        if (_PlayerLevel > tmpPLAODatas[tmpCount].PlayerLevel)
                        {
                            return tmpPLAODatas[(tmpCount + 1)];
                        }
                    }

                    // The player's level is not above any compared tier, so the lowest entry is
                    // used.
                    return tmpPLAODatas[0];
                }
                else
                {
                    // A single-entry array applies at every level. Arrays stored by the loader are
                    // never empty.
                    return tmpPLAODatas[0];
                }
            }
            else
            {
                // 名稱錯誤或是未設定屬性操作資料。
                return null;
            }
        }
        else
        {
            // ID錯誤。
            return null;
        }
    }

    /// <summary>
    /// Groups with null or empty trigger or operation lists are skipped, so lookups on them return
    /// null. Several SpaceLevelUp records with the same ID merge into one inner map.
    /// </summary>
    private static Dictionary<int, Dictionary<int, PlayLevelAttributeOperation[]>> PlayLevelAttributeOperationDataDict
    {
        get
        {
            if (mPlayLevelAttributeOperationDataDict == null)
            {
                mPlayLevelAttributeOperationDataDict = new Dictionary<int, Dictionary<int, PlayLevelAttributeOperation[]>>();
                List<SpaceLevelUp> tmpSpaceLevelUps = ViSealedXMLHashDB<SpaceLevelUp, SpaceLevelUpCollect>.Datas;
                if (tmpSpaceLevelUps != null &&
                    tmpSpaceLevelUps.Count > 0)
                {
                    foreach (SpaceLevelUp tmpItr in tmpSpaceLevelUps)
                    {
                        if (tmpItr.OperationGroupDatas == null)
                        {
                            continue;
                        }

                        if (tmpItr.OperationGroupDatas.Length == 0)
                        {
                            continue;
                        }

                        int tmpSpaceID = tmpItr.ID;

                        foreach (PlayLevelAttributeOperationGroup tmpPLAOGDatas in tmpItr.OperationGroupDatas)
                        {
                            if (tmpPLAOGDatas.GroupTriggers == null)
                            {
                                continue;
                            }

                            if (tmpPLAOGDatas.GroupTriggers.Length == 0)
                            {
                                continue;
                            }

                            if (tmpPLAOGDatas.Operations == null)
                            {
                                continue;
                            }

                            if (tmpPLAOGDatas.Operations.Length == 0)
                            {
                                continue;
                            }

                            foreach (int tmpTriggerGroupID in tmpPLAOGDatas.GroupTriggers)
                            {
                                // Each trigger ID in a group shares the same operations array.
                                AddPlayLevelAttributeOperationData(tmpSpaceID, tmpTriggerGroupID, tmpPLAOGDatas.Operations);
                            }
                        }
                    }
                }
            }

            return mPlayLevelAttributeOperationDataDict;
        }
    }

    /// <summary>
    /// Writes straight to the backing field, so it must only run after the getter has assigned that
    /// field.
    /// </summary>
    private static void AddPlayLevelAttributeOperationData(int _SpaceID, 
                                                           int _TriggerGroupID, 
                                                           PlayLevelAttributeOperation[] _OperationDatas)
    {
        if (_OperationDatas == null)
        {
            return;
        }

        if (_OperationDatas.Length == 0)
        {
            return;
        }

        if (mPlayLevelAttributeOperationDataDict.ContainsKey(_SpaceID))
        {
            Dictionary<int, PlayLevelAttributeOperation[]> tmpDict = mPlayLevelAttributeOperationDataDict[_SpaceID];
            // A repeated trigger group ID within a space replaces the earlier operations, so the
            // last group listed wins.
            tmpDict[_TriggerGroupID] = _OperationDatas;
        }
        else
        {
            Dictionary<int, PlayLevelAttributeOperation[]> tmpDict = new Dictionary<int, PlayLevelAttributeOperation[]>();
            tmpDict[_TriggerGroupID] = _OperationDatas;
            mPlayLevelAttributeOperationDataDict.Add(_SpaceID, tmpDict);
        }
    }
}
