/*
 * Static table of NPC positions keyed by NPC ID, filled by AddNpcPos and read back by GetPos as a
 * converted Unity vector.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

internal static class NPCNavPosition
{
    private static Dictionary<uint, ViVector3> kNPCPos = new Dictionary<uint, ViVector3>();

    public static void OnLoadNPCBornStruct()
    {
    }

    /// <summary>
    /// ID 0 is ignored, and the first position stored for an ID is kept; later ones are dropped.
    /// </summary>
    public static void AddNpcPos(uint NPCID, ViVector3 pos)
    {
        if (NPCID != 0u)
        {
            if (!NPCNavPosition.kNPCPos.ContainsKey(NPCID))
            {
                NPCNavPosition.kNPCPos.Add(NPCID, pos);
            }
        }
    }

    public static Vector3 GetPos(uint NPCID)
    {
        // An unknown ID leaves pos at its default value, which is then converted like any other.
        ViVector3 pos;
        NPCNavPosition.kNPCPos.TryGetValue(NPCID, out pos);
        return MathConvert.Convert(pos);
    }
}
