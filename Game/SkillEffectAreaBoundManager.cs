/*
 * Static registry of active area bounds. It keeps a list for iteration and a dictionary keyed by
 * unique ID for lookup, and the two must always change together. Units are pooled
 * SkillEffectAreaBoundUnit objects that go back to the pool on removal. StopBoundAreasEffect also
 * destroys the manager's own GameObject when one is held.
 */
using UnityEngine;
using System.Collections.Generic;


public class SkillEffectAreaBoundManager : MonoBehaviour {

    static SkillEffectAreaBoundManager SELF = null;

    static List<SkillEffectAreaBoundUnit> BoundAreas = new List<SkillEffectAreaBoundUnit>();
    static Dictionary<uint, SkillEffectAreaBoundUnit> BoundAreasDict = new Dictionary<uint, SkillEffectAreaBoundUnit>();

    static uint mBoundUintIDPool = 1000;
    public static uint ErrorBoundUintUniqueID = 0U;
    public static void CreateAreaBound(iCharacterControllerBaseInterface _master,Vector2 _ceter, float _radius, bool _excludeSelf)
    {
       
    }

    /// <summary>
    /// Unknown IDs are ignored. A found unit is removed from both collections before it returns to
    /// the pool.
    /// </summary>
    public static void DiscardAreaBound(uint _uniqueID)
    {
        if (BoundAreasDict.ContainsKey(_uniqueID))
        {
            SkillEffectAreaBoundUnit _removeOne = BoundAreasDict[_uniqueID];
            BoundAreasDict.Remove(_uniqueID);
            BoundAreas.Remove(_removeOne);
            SkillEffectAreaBoundUnit.Discard(_removeOne);
        }
    }

    public static void ResetBoundAreas()
    {
        // Every unit goes back to the pool before both collections are emptied together.
        if (BoundAreas.Count > 0)
        {
            foreach(SkillEffectAreaBoundUnit _one in BoundAreas)
            {
                SkillEffectAreaBoundUnit.Discard(_one);
            }
            BoundAreas.Clear();
            BoundAreasDict.Clear();
        }
    }

    public static void StartBoundAreasEffect()
    {
    }

    public static void StopBoundAreasEffect()
    {
        ResetBoundAreas();
        if (SELF != null)
        {
            SELF.enabled = false;
            GameObject .Destroy(SELF.gameObject);
            SELF = null;
        }
    }

    public static uint BoundUintUniqueID
    {
        get
        {
            // Each read consumes an ID. Starting from 1000, the first ID is 1001, and reaching
            // uint.MaxValue wraps back to 1000, so the value is never 0, which is the error ID.
            mBoundUintIDPool++;
            mBoundUintIDPool = mBoundUintIDPool == uint.MaxValue ? 1000: mBoundUintIDPool;
            return mBoundUintIDPool;
        }
    }
}
