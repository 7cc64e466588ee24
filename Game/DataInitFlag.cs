using UnityEngine;



/*
 *      Game-all data init flag set.
 */
public class DataInitFlag
{
    /// <summary>
    /// Global flag; nothing here resets it, so it stays set once raised.
    /// </summary>
    public static bool SkillConfigDataIsInitalization = false;
}
