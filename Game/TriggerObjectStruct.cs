/*
 * Holds a placed trigger object's data and can overwrite its MonsterID from a MonsterGroup, using
 * the RandomMonsterSlot code.
 */
using System;

public class TriggerObjectStruct : ViSealedData
{
    public int Type;
    public int MonsterID;
    public string PrefabName;
    public int Delay;
    public ViVector3Struct Pos;
    public ViVector3Struct Rot;
    public ViVector3Struct Scale;
    public int Radius;
    public int RandomMonsterSlot;

    /// <summary>
    /// Leaves MonsterID unchanged when _group is null or when the slot code converts to Slot_None.
    /// </summary>
    public void RefreshMonster(MonsterGroup _group)
    {   
        if (_group == null) {
            return;
        }

        MonsterGroup.MonsterSlot _slot = MonsterGroup.TranMonsterSlot(RandomMonsterSlot);
        if (_slot == MonsterGroup.MonsterSlot.Slot_None) {
            return;
        }

        MonsterID = _group.MonsterID(_slot);
    }
}
