using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the background loader of hero-relevant assets (HeroEntityRelevantDataCollectManager) asks of
/// the pool manager: whether the manager still has its own work pending, whether a prefab is
/// already held, and building a pool from a prefab it has just loaded.
/// </summary>
public partial class GameObjectPoolManager
{
    /// <summary>
    /// True while discarded objects still wait to go back to their pools or queued objects wait to
    /// be destroyed; background loading waits until that work is done.
    /// </summary>
    public bool CoroutinePools()
    {
        return mDiscardGameObjectList.Count > 0 || mDestoryGameObjects.Count > 0;
    }

    /// <summary>
    /// True when a pool of any resource type already holds the prefab, so it is in memory and
    /// needs no load.
    /// </summary>
    public bool IsPrefabsInLocalResource(string prefabName)
    {
        foreach (Dictionary<string, cGameObjectPool> ownedDict in mGameObjectPoolDict.Values)
        {
            if (ownedDict.ContainsKey(prefabName))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the pool of prefabName with its seed cloned from the loaded prefab, then makes
    /// preLoadCount instances at once. With limitInstances the pool makes at most limitAmount
    /// instances. (The meaning of the three trailing arguments is chosen here.)
    /// </summary>
    public void CreatePoolByPrefab(GameObject _prefab, string prefabName, ResType prefabType, uint preLoadCount, int limitAmount, bool limitInstances)
    {
        if (_prefab == null)
        {
            return;
        }
        cGameObjectPool pool = SpawnPool(prefabName, prefabType, _prefab);
        pool.InstanceLimit = limitInstances ? limitAmount : 0;
        PreLoad(prefabName, prefabType, preLoadCount);
    }
}
