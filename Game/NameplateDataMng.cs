/*
 * Answers nameplate questions for the UI by joining two sources: the static tables under
 * ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0] and the local player's synced
 * InscriptionItemList. Most lookups are linear scans that return the first match or null. An item
 * counts as equipped when both PutOnType and PutOnSlot are positive, and as lying in the bag when
 * both are zero. Stat helpers fill dictionaries keyed by small integer stat keys such as 1, 3, 4,
 * 7 and 11, or by PropertyIndex values for random attributes. The state kept across calls is the
 * lazily built random-property map and NewNameplateList, which ResetNewList refills from the
 * player's items.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;


public class NameplateDataMng
{

    /// <summary>
    /// Filled on the first read of DominateInscriptionRandomPropertyDatas. It stays null until
    /// then, and nothing in this class resets it afterwards.
    /// </summary>
    private Dictionary<int, RandPropertyData> _dominateInscriptionRandomPropertyDatas;

    /// <summary>
    /// Read by IsNewItem. AddNewNameplate avoids repeats, but ResetNewList appends without a
    /// Contains check, so an ID held by several items can appear more than once.
    /// </summary>
    public List<int> NewNameplateList = new List<int>();

    public NameplateDataMng()
    {

    }

    /// <summary>
    /// Reads the first table's base-info array and returns; bossID is not read.
    /// </summary>
    public void TestData(int bossID)
    {
        BaseInfoData[] bases = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].BaseInfoSection.BaseInfoDatas;
        if (bases == null) return;
    }

    public void AddNewNameplate(int InscriptionID)
    {
        // The Contains check keeps this path from adding repeats; the check is a linear scan over
        // the list.
        if(!NewNameplateList.Contains(InscriptionID))
        {
            NewNameplateList.Add(InscriptionID);
        }
    }

    public void ResetNewList()
    {
        // Clearing first makes the list mirror exactly the items held now, equipped or not, rather
        // than growing on each reset.
        ClearNewList();
        // Requires Player.LocalPlayer and its Property to be set; each entry's Value.Property
        // holds the synced item fields.
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            NewNameplateList.Add(iProp.InscriptionID.Value);
        }
    }

    public void ClearNewList()
    {
        NewNameplateList.Clear();
    }

    /// <summary>
    /// Returns true when the ID is absent from NewNameplateList. For example, after ResetNewList
    /// records IDs 5 and 8, IsNewItem(8) is false and IsNewItem(9) is true.
    /// </summary>
    public bool IsNewItem(int InscriptionID)
    {
        if(NewNameplateList.Contains(InscriptionID))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// First base-info row whose ID matches, or null when the array is null or nothing matches.
    /// Callers pass either an item's TemplateID or a base ID.
    /// </summary>
    public BaseInfoData GetBaseInfoDataByID(int id)
    {
        BaseInfoData[] bases = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].BaseInfoSection.BaseInfoDatas;
        if (bases == null) return null;
        for (int i = 0; i < bases.Length; i++)
        {
            if (bases[i].ID == id)
            {
                return bases[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a base row to its intensify row by matching Type and Rank with the base row, and Level
    /// with the argument (default 0). For example, a base row of Type 2 and Rank 3 with level 4
    /// picks the row with Type 2, Rank 3 and Level 4. Returns null when the base row, the table or
    /// the match is missing.
    /// </summary>
    public IntensifyData GetIntensifyDataByBaseInfoID(int id, int level = 0)
    {
        BaseInfoData baseData = GetBaseInfoDataByID(id);
        if(baseData == null) return null;
        IntensifyData []datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].IntensifySection.IntensifyDatas;
        if (datas == null) return null;
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].Type == baseData.Type && datas[i].Rank == baseData.Rank && datas[i].Level == level)
            {
                return datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as GetIntensifyDataByStrengthID: returns the first intensify row with this ID,
    /// else null.
    /// </summary>
    public IntensifyData GetIntensifyDataByID(int id)
    {
        IntensifyData[] datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].IntensifySection.IntensifyDatas;
        if (datas == null) return null;
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].ID == id)
            {
                return datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first cell row matching both type and position, else null.
    /// </summary>
    public InscriptionCellData GetCellData(int type, int position)
    {
        InscriptionCellData[] datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].InscriptionCellSection.InscriptionCellDatas;
        if (datas == null) return null;
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].Type == type && datas[i].Position == position)
            {
                return datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the item placed at this type and slot. Callers pass i + 1 for a 0-based index, so
    /// slots here are 1-based, and slot 0 is what bag items carry. Returns the first match in
    /// enumeration order, or null.
    /// </summary>
    public ReceiveDataInscriptionItemProperty GetItemProperty(int type, int position)
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            if(iProp.PutOnType.Value == type && iProp.PutOnSlot.Value == position)
            {
                return iProp;
            }
        }
        return null;
    }

    /// <summary>
    /// Collects bag items, meaning PutOnSlot and PutOnType are both 0. Type 0 accepts every bag
    /// item. Any other type requires the base row found by TemplateID to have that Type, so items
    /// without a base row are dropped in that case.
    /// </summary>
    public List<ReceiveDataInscriptionItemProperty> GetItemPropertyListByType(int type = 0)
    {
        List<ReceiveDataInscriptionItemProperty> result = new List<ReceiveDataInscriptionItemProperty>();
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            if (iProp.PutOnSlot.Value == 0 && iProp.PutOnType.Value == 0)
            {
                if(type == 0)
                {
                    result.Add(iProp);
                }
                else
                {
                    BaseInfoData bData = GetBaseInfoDataByID((int)iProp.TemplateID);
                    if(bData != null && bData.Type == type)
                    {
                        result.Add(iProp);
                    }
                }
            }
        }

        // Items with StrengthID 0 are dropped here, before sorting, so CompareList never sees
        // them.
        result.RemoveAll(p => p.StrengthID == 0);
        // Resulting order is Type ascending, then Rank descending, then Level descending.
        result.Sort(CompareList);
        return result;
    }

    /// <summary>
    /// Orders two items by the intensify rows found from their StrengthIDs: Type ascending, then
    /// higher Rank first, then higher Level first. For example, (Type 1, Rank 2, Level 5) sorts
    /// before (Type 1, Rank 2, Level 3), which sorts before (Type 1, Rank 1, Level 9), and every
    /// Type 1 item sorts before any Type 2 item. Both rows must exist, because their fields are
    /// read without a null check.
    /// </summary>
    int CompareList(ReceiveDataInscriptionItemProperty left, ReceiveDataInscriptionItemProperty right)
    {
        IntensifyData leftIData = GetIntensifyDataByStrengthID(left.StrengthID.Value);
        IntensifyData rightIData = GetIntensifyDataByStrengthID(right.StrengthID.Value);

        if(leftIData.Type > rightIData.Type)
        {
            return 1;
        }
        if(leftIData.Type < rightIData.Type)
        {
            return -1;
        }

        if(leftIData.Rank > rightIData.Rank)
        {
            return -1;
        }
        if(leftIData.Rank < rightIData.Rank)
        {
            return 1;
        }

        if(leftIData.Level < rightIData.Level)
        {
            return 1;
        }
        if(leftIData.Level > rightIData.Level)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// An item's StrengthID is an intensify row ID. This is the lookup used by the sort, stat,
    /// resolve and total helpers; it returns the first row with that ID, else null.
    /// </summary>
    public IntensifyData GetIntensifyDataByStrengthID(int id)
    {
        IntensifyData[] datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].IntensifySection.IntensifyDatas;
        if (datas == null) return null;
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].ID == id)
            {
                return datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on each item's InscriptionID, not its TemplateID, and returns the first such item or
    /// null whether or not it is equipped.
    /// </summary>
    public ReceiveDataInscriptionItemProperty GetItemProperty(int baseinfoID)
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            if (iProp.InscriptionID.Value == baseinfoID)
            {
                return iProp;
            }
        }
        return null;
    }

    /// <summary>
    /// True when any item with this TemplateID is equipped. An item with only one of PutOnType and
    /// PutOnSlot positive does not count.
    /// </summary>
    public bool HasEquipItem(int baseinfoID)
    {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            if (iProp.TemplateID.Value == baseinfoID && iProp.PutOnType.Value > 0 && iProp.PutOnSlot.Value > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs only when the caller passes type 0 and index -1; otherwise it returns false and leaves
    /// both refs untouched. It tries indexes 0 to 6 of the base row's Type and needs the position
    /// open and slot i + 1 empty. On success type becomes the base Type and index the 0-based i.
    /// For example, if index 0 is closed and index 1 is open and empty, index becomes 1, which is
    /// slot 2.
    /// </summary>
    public bool AutoCalcPosition(int baseinfoID, ref int type, ref int index)
    {
        BaseInfoData bData = GetBaseInfoDataByID(baseinfoID);
        if(bData == null || type != 0 || index != -1) return false;
        // Seven positions per type; IsShowConerMask scans the same range.
        for (int i = 0; i < 7; i++) 
        {
            if(IsOpenPosition((NameplateType)bData.Type, i) && GetItemProperty(bData.Type, i + 1) == null)
            {
                type = bData.Type;
                index = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each of the three handled types reads its own slot bitmask from DominateCommonProperty and
    /// tests bit index + 1. So index 0 tests bit value 2 and index 6 tests bit value 128, and bit 0
    /// is never consulted. Any other type leaves v at 0 and the result is false.
    /// </summary>
    public bool IsOpenPosition(NameplateType type, int index)
    {
        int v = 0;
        switch(type)
        {
            case NameplateType.Green_Left_Defence:
                v = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionMidSlot.Value & (1 << (index + 1));
                break;
            case NameplateType.Red_Middle_Dmg:
                v = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionLeftSlot.Value & (1 << (index + 1));
                break;
            case NameplateType.Blue_Right_MagicDef:
                v = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionRightSlot.Value & (1 << (index + 1));
                break;
        }
        // For indexes 0 to 6 the mask stays positive, so any set bit yields a positive v.
        if(v > 0)
        {
            return true;
        }
        return false;
    }

    //用字典实现四维属性
    public void CalcTotalProperty(out Dictionary<int, int> totalProperty, out Dictionary<int, int>  exProperty)
    {
        // Sums every equipped item. Its intensify row's MaxHP, PhyAttack, MagAttack, PhyDefenceDec
        // and MagDefenceDec go into totalProperty under keys 1, 3, 4, 7 and 11. Its random
        // attributes Attr1 to Attr4 go into exProperty, keyed by attribute type.
        totalProperty  = new Dictionary<int, int>();
        exProperty    = new Dictionary<int, int>();
        // Seeding the five keys with 0 means callers find them even with nothing equipped, and the
        // += branches below are the ones taken.
        totalProperty.Add(1, 0);
        totalProperty.Add(3, 0);
        totalProperty.Add(4, 0);
        totalProperty.Add(7, 0);
        totalProperty.Add(11, 0);

        // Every attribute name in the AttributeNameCollect table is seeded with 0. Enum.Parse
        // throws if a name is not a PropertyIndex member, and Add throws if two names parse to the
        // same value.
        List<NameData> nameDatas = ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas;
        foreach(NameData data in nameDatas)
        {
            PropertyIndex index = (PropertyIndex)Enum.Parse(typeof(PropertyIndex), data.Name);
            exProperty.Add((int)index, 0);
        }


        //列出已穿装备
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            // Only equipped items are summed. An item without an intensify row is skipped
            // entirely, random attributes included.
            if(iProp.PutOnType.Value > 0 && iProp.PutOnSlot.Value > 0)
            {
                IntensifyData iData = GetIntensifyDataByStrengthID(iProp.StrengthID.Value);
                if (iData == null)
                {
                    continue;
                }

                if (totalProperty.ContainsKey(1))
                {
                    totalProperty[1] += iData.MaxHP;
                }
                else
                {
                    totalProperty.Add(1, iData.MaxHP);
                }

                if (totalProperty.ContainsKey(3))
                {
                    totalProperty[3] += iData.PhyAttack;
                }
                else
                {
                    totalProperty.Add(3, iData.PhyAttack);
                }

                if (totalProperty.ContainsKey(4))
                {
                    totalProperty[4] += iData.MagAttack;
                }
                else
                {
                    totalProperty.Add(4, iData.MagAttack);
                }

                if (totalProperty.ContainsKey(7))
                {
                    totalProperty[7] += iData.PhyDefenceDec;
                }
                else
                {
                    totalProperty.Add(7, iData.PhyDefenceDec);
                }
                if (totalProperty.ContainsKey(11))
                {
                    totalProperty[11] += iData.MagDefenceDec;
                }
                else
                {
                    totalProperty.Add(11, iData.MagDefenceDec);
                }


                // Attr1 is gated on a positive type. A type missing from the seeded keys is added
                // rather than dropped. For example, two equipped items, each with an Attr1 of type
                // 12 and value 30, leave exProperty[12] at 60.
                if(iProp.Attr1.Type.Value > 0)
                {
                    if (exProperty.ContainsKey(iProp.Attr1.Type.Value))
                    {
                        int v = exProperty[iProp.Attr1.Type.Value];
                        exProperty[iProp.Attr1.Type.Value] = v + iProp.Attr1.Value.Value;
                    }
                    else
                    {
                        exProperty.Add(iProp.Attr1.Type.Value, iProp.Attr1.Value.Value);
                    }
                }
                // Attr2 to Attr4 are gated on their value field, cast to int, being positive, and
                // are then merged into exProperty the same way as Attr1.
                if ((int)iProp.Attr2.Value > 0)
                {
                    if (exProperty.ContainsKey(iProp.Attr2.Type.Value))
                    {
                        int v = exProperty[iProp.Attr2.Type.Value];
                        exProperty[iProp.Attr2.Type.Value] = v + iProp.Attr2.Value.Value;
                    }
                    else
                    {
                        exProperty.Add(iProp.Attr2.Type.Value, iProp.Attr2.Value.Value);
                    }
                }

                if ((int)iProp.Attr3.Value > 0)
                {
                    if (exProperty.ContainsKey(iProp.Attr3.Type.Value))
                    {
                        int v = exProperty[iProp.Attr3.Type.Value];
                        exProperty[iProp.Attr3.Type.Value] = v + iProp.Attr3.Value.Value;
                    }
                    else
                    {
                        exProperty.Add(iProp.Attr3.Type.Value, iProp.Attr3.Value.Value);
                    }
                }

                if ((int)iProp.Attr4.Value > 0)
                {
                    if (exProperty.ContainsKey(iProp.Attr4.Type.Value))
                    {
                        int v = exProperty[iProp.Attr4.Type.Value];
                        exProperty[iProp.Attr4.Type.Value] = v + iProp.Attr4.Value.Value;
                    }
                    else
                    {
                        exProperty.Add(iProp.Attr4.Type.Value, iProp.Attr4.Value.Value);
                    }
                }


            }
        }
    }

    // 用这个显示质变 一行的数据  在合成的时候有用
    public void CalcSingleProperty(ReceiveDataInscriptionItemProperty property, out Dictionary<int, int> totalProperty, out Dictionary<int, int[]> exProperty)
    {
        // Breaks one item down. totalProperty gets the five base stats of its intensify row under
        // keys 1, 3, 4, 7 and 11. exProperty maps each attribute index to {summed value, color},
        // where the color kept is that of the last attribute of that type processed.
        totalProperty = new Dictionary<int, int>();
        exProperty = new Dictionary<int, int[]>();

        // Seeding happens before the null checks, so exProperty holds {0, 0} for every attribute
        // even when property is null or has no intensify row; totalProperty is then left empty.
        List<NameData> nameDatas = ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas;
        foreach (NameData data in nameDatas)
        {
            PropertyIndex index = (PropertyIndex)Enum.Parse(typeof(PropertyIndex), data.Name);
            exProperty.Add((int)index, new int[2]);
        }

        
        if (property == null) return;

        IntensifyData iData = GetIntensifyDataByStrengthID(property.StrengthID.Value);
        if (iData == null) return;

        // totalProperty is new here, so every one of these branches takes the Add path.
        if (totalProperty.ContainsKey(1))
        {
            totalProperty[1] += iData.MaxHP;
        }
        else
        {
            totalProperty.Add(1, iData.MaxHP);
        }

        if (totalProperty.ContainsKey(3))
        {
            totalProperty[3] += iData.PhyAttack;
        }
        else
        {
            totalProperty.Add(3, iData.PhyAttack);
        }

        if (totalProperty.ContainsKey(4))
        {
            totalProperty[4] += iData.MagAttack;
        }
        else
        {
            totalProperty.Add(4, iData.MagAttack);
        }

        if (totalProperty.ContainsKey(7))
        {
            totalProperty[7] += iData.PhyDefenceDec;
        }
        else
        {
            totalProperty.Add(7, iData.PhyDefenceDec);
        }
        if (totalProperty.ContainsKey(11))
        {
            totalProperty[11] += iData.MagDefenceDec;
        }
        else
        {
            totalProperty.Add(11, iData.MagDefenceDec);
        }

        // Only attributes with a positive value are merged. For example, Attr1 with type 6, value
        // 10 and color 2, followed by Attr3 with type 6, value 5 and color 4, gives exProperty[6]
        // = {15, 4}. The infos array is stored only for a type that was not seeded.
        if (property.Attr1.Value.Value > 0)
        {
            int[] infos = new int[] { property.Attr1.Value.Value, property.Attr1.Color.Value };
            if (exProperty.ContainsKey((int)property.Attr1.Type.Value))
            {
                exProperty[(int)property.Attr1.Type.Value][0] += property.Attr1.Value.Value;
                exProperty[(int)property.Attr1.Type.Value][1] = property.Attr1.Color.Value;
            }
            else
            {
                exProperty.Add((int)property.Attr1.Type.Value, infos);
            }
        }
        if (property.Attr2.Value.Value > 0)
        {
            int[] infos = new int[] { property.Attr2.Value.Value, property.Attr2.Color.Value };
            if (exProperty.ContainsKey((int)property.Attr2.Type.Value))
            {
                exProperty[(int)property.Attr2.Type.Value][1] = property.Attr2.Color.Value;
                exProperty[(int)property.Attr2.Type.Value][0] += property.Attr2.Value.Value;
            }
            else
            {
                exProperty.Add((int)property.Attr2.Type.Value, infos);
            }
        }

        if (property.Attr3.Value.Value > 0)
        {
            int[] infos = new int[] { property.Attr3.Value.Value, property.Attr3.Color.Value };
            if (exProperty.ContainsKey((int)property.Attr3.Type.Value))
            {
                exProperty[(int)property.Attr3.Type.Value][1] = property.Attr3.Color.Value;
                exProperty[(int)property.Attr3.Type.Value][0] += property.Attr3.Value.Value;
            }
            else
            {
                exProperty.Add((int)property.Attr3.Type.Value, infos);
            }
        }

        if (property.Attr4.Value.Value > 0)
        {
            int[] infos = new int[] {property.Attr4.Value.Value, property.Attr4.Color.Value};
            if (exProperty.ContainsKey((int)property.Attr4.Type.Value))
            {
                exProperty[(int)property.Attr4.Type.Value][1] = property.Attr4.Color.Value;
                exProperty[(int)property.Attr4.Type.Value][0] += property.Attr4.Value.Value;
            }
            else
            {
                exProperty.Add((int)property.Attr4.Type.Value, infos);
            }
        }


    }

    /// <summary>
    /// Sums ResolveNum over bag items whose intensify Rank equals any of select[0] to select[3], so
    /// select needs at least four entries. For example, select {1, 3, 0, 0} with bag items of Rank
    /// 1 (ResolveNum 5), Rank 2 (8) and Rank 3 (12) returns 17. A 0 entry also matches rows of Rank
    /// 0. Equipped items and items without an intensify row add nothing.
    /// </summary>
    public int CalcResolveItem(int[] select)
    {
        int ret = 0;
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            if (iProp.PutOnSlot.Value == 0 && iProp.PutOnType.Value == 0)
            {
                IntensifyData iData = GetIntensifyDataByStrengthID(iProp.StrengthID.Value);
                if (iData == null) continue;
                if (select[0] == iData.Rank || select[1] == iData.Rank || select[2] == iData.Rank || select[3] == iData.Rank)
                {
                    ret += iData.ResolveNum;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Looks up the resonate row whose ID equals the level. It returns null only when the table is
    /// null; a level with no row yields a new ResonateData. IsCanResonate reads that result without
    /// a null check and treats ID 0 as having no next level.
    /// </summary>
    public ResonateData GetResonateDataByCurrentLevel(int Level)
    {
        ResonateData[] datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].ResonateSection.ResonateDatas;
        if (datas == null) return null;
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].ID == Level)
            {
                return datas[i];
            }
        }
        return new ResonateData();//策划要求不为null
    }

    /// <summary>
    /// Parses myData.Rank as comma-separated integers and skips parts that fail to parse. It then
    /// sums the intensify Level, looked up by StrengthID, of each equipped item whose base Rank
    /// reaches any listed value. For example, Rank "3,5" with equipped items of base Rank 4 (Level
    /// 6) and base Rank 2 (Level 9) gives 6. The break adds each item at most once even when it
    /// meets several listed values.
    /// </summary>
    public int GetResonateDataCount(ResonateData myData)
    {
        string[] str = myData.Rank.Split(',');
        List<int> li = new List<int>();
        for (int i = 0; i < str.Length; i++)
        {
            int data = 0;
            if (int.TryParse(str[i], out data))
            {
                li.Add(data);
            }
        }
        //计算战法铭牌的等级总和
        int totalDormLevel = 0;
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataInscriptionItemProperty>> prop in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty iProp = prop.Value.Property;
            if (iProp.PutOnType.Value > 0 && iProp.PutOnSlot.Value > 0)
            {
                BaseInfoData be = GetBaseInfoDataByID((int)iProp.TemplateID);
                for (int j = 0; j < li.Count; j++)
                {
                    if (be.Rank >= li[j])
                    {
                        IntensifyData iData = GetIntensifyDataByID((int)iProp.StrengthID);
                        totalDormLevel += iData.Level;
                        break;
                    }
                }
            }
        }
        return totalDormLevel;
    }

    /// <summary>
    /// Copies one resonate row's flat bonuses into a fresh dictionary: MaxHP under 1, PhyAttack
    /// under 3, MagAttack under 4, PhyDefence under 5 and MagDefence under 9. A null myData yields
    /// an empty dictionary.
    /// </summary>
    public void CaculateResonateData(out Dictionary<int, int> totalProperty, ResonateData myData)
    {
        totalProperty = new Dictionary<int, int>();

        if (myData != null)
        {
            // The dictionary was just created, so each ContainsKey test below is false and every
            // stat goes through Add.
            if (totalProperty.ContainsKey(1))
            {
                totalProperty[1] += myData.MaxHP;
            }
            else
            {
                totalProperty.Add(1, myData.MaxHP);
            }

            if (totalProperty.ContainsKey(3))
            {
                totalProperty[3] += myData.PhyAttack;
            }
            else
            {
                totalProperty.Add(3, myData.PhyAttack);
            }

            if (totalProperty.ContainsKey(4))
            {
                totalProperty[4] += myData.MagAttack;
            }
            else
            {
                totalProperty.Add(4, myData.MagAttack);
            }

            if (totalProperty.ContainsKey(5))
            {
                totalProperty[5] += myData.PhyDefence;
            }
            else
            {
                totalProperty.Add(5, myData.PhyDefence);
            }
            if (totalProperty.ContainsKey(11))
            {
                totalProperty[9] += myData.MagDefence;
            }
            else
            {
                totalProperty.Add(9, myData.MagDefence);
            }
        }
    }

    /// <summary>
    /// Looks one level past InscriptionActiveLevel. The result is false when that row is absent (ID
    /// 0), and true when GetResonateDataCount for that row reaches its NeedLevel. For example,
    /// active level 2, a row 3 with NeedLevel 20 and a level sum of 22 returns true.
    /// </summary>
    public bool IsCanResonate()
    {
        bool result = false;
        int currLevel = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionActiveLevel.Value;
        ResonateData currData = GetResonateDataByCurrentLevel(currLevel);
        ResonateData nextData = GetResonateDataByCurrentLevel(currLevel + 1);
        if (nextData.ID == 0) //已经最高级
        {
            result = false;
        }
        else if (GetResonateDataCount(nextData) >= nextData.NeedLevel) //已经可以开启
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// True when some open position of this type (indexes 0 to 6, slot i + 1) is empty and the bag
    /// holds at least one item of that type with a non-zero StrengthID. Because of
    /// short-circuiting, the bag list is built and sorted, through UIDataMgr.Ins, only for open,
    /// empty slots, and again on each such pass.
    /// </summary>
    public bool IsShowConerMask(NameplateType type)
    {
        for (int i = 0; i < 7; i++)
        {
            if (IsOpenPosition(type, i) && GetItemProperty((int)type, i + 1) == null && UIDataMgr.Ins.NameplateDataMng.GetItemPropertyListByType((int)type).Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first create row with this ID, else null.
    /// </summary>
    public CreateData GetNeedCreateDataById(int id)
    {
        CreateData[] datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].CreateSection.CreateDatas;
        if (datas == null) return null;
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].ID == id)
            {
                return datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Each attribute with a positive amount is keyed by its PropertyIndex and paired with its own
    /// color, the first, second or third of data.Color. An entry whose color does not parse is left
    /// out. Two attributes that map to the same index make Add throw.
    /// </summary>
    public void GetDiconaryCreteData(CreateData data, out Dictionary<int, int[]> str)
    {
        str = new Dictionary<int, int[]>();
        PropertyIndex attr = new PropertyIndex();
        // colors needs as many comma-separated parts as the highest attribute slot used: a part
        // missing at index 0, 1 or 2 throws when that slot's amount is positive.
        string[] colors = data.Color.Split(',');
        if (data.PropertyNum1 > 0)
        {
            attr = UICommon.GetPropertyIndexByAttriName(data.PropertyType1);
            int cr = 0;
            if(int.TryParse(colors[0],out cr))
            {
                str.Add((int)attr, new int[] { data.PropertyNum1, cr });
            }
        }

        if (data.PropertyNum2 > 0)
        {
            attr = UICommon.GetPropertyIndexByAttriName(data.PropertyType2);
            int cr = 0;
            if (int.TryParse(colors[1], out cr))
            {
                str.Add((int)attr, new int[] { data.PropertyNum2, cr });
            }
        }

        if (data.PropertyNum3 > 0)
        {
            attr = UICommon.GetPropertyIndexByAttriName(data.PropertyType3);
            int cr = 0;
            if (int.TryParse(colors[2], out cr))
            {
                str.Add((int)attr, new int[] { data.PropertyNum3, cr });
            }
        }
    }

    /// <summary>
    /// Unlike the other stat builders, a stat is added only when it is positive. For example, a row
    /// with MaxHP 100 and every other stat 0 yields {1: 100}. A null row yields an empty
    /// dictionary, and on the new dictionary every ContainsKey test is false.
    /// </summary>
    public void CalcSinglePropertyByIntensify(IntensifyData Intensify, out Dictionary<int, int> str)
    {
        str = new Dictionary<int, int>();

        if (Intensify == null) return;

        if (str.ContainsKey(1))
        {
            str[1] += Intensify.MaxHP;
        }
        else if (Intensify.MaxHP > 0)
        {
            str.Add(1, Intensify.MaxHP);
        }

        if (str.ContainsKey(3))
        {
            str[3] += Intensify.PhyAttack;
        }
        else if (Intensify.PhyAttack > 0)
        {
            str.Add(3, Intensify.PhyAttack);
        }

        if (str.ContainsKey(4))
        {
            str[4] += Intensify.MagAttack;
        }
        else if (Intensify.MagAttack > 0)
        {
            str.Add(4, Intensify.MagAttack);
        }

        if (str.ContainsKey(7))
        {
            str[7] += Intensify.PhyDefenceDec;
        }
        else if (Intensify.PhyDefenceDec > 0)
        {
            str.Add(7, Intensify.PhyDefenceDec);
        }
        if (str.ContainsKey(11))
        {
            str[11] += Intensify.MagDefenceDec;
        }
        else if (Intensify.MagDefenceDec > 0)
        {
            str.Add(11, Intensify.MagDefenceDec);
        }

    }

    /// <summary>
    /// Performs the same {value, color} merge as CalcSingleProperty, without base stats, reading
    /// the attribute fields of an InscriptionItemProperty directly. property must not be null.
    /// </summary>
    public void CalcSingleRandonProperty(InscriptionItemProperty property, out Dictionary<int, int[]> exProperty)
    {
        exProperty = new Dictionary<int, int[]>();
        List<NameData> nameDatas = ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas;
        foreach (NameData data in nameDatas)
        {
            PropertyIndex index = (PropertyIndex)Enum.Parse(typeof(PropertyIndex), data.Name);
            exProperty.Add((int)index, new int[2]);
        }
        if (property.Attr1.Value > 0)
        {
            int[] infos = new int[] { property.Attr1.Value, property.Attr1.Color };
            if (exProperty.ContainsKey((int)property.Attr1.Type))
            {
                exProperty[(int)property.Attr1.Type][0] += property.Attr1.Value;
                exProperty[(int)property.Attr1.Type][1] = property.Attr1.Color;
            }
            else
            {
                exProperty.Add((int)property.Attr1.Type, infos);
            }
        }
        if (property.Attr2.Value > 0)
        {
            int[] infos = new int[] { property.Attr2.Value, property.Attr2.Color };
            if (exProperty.ContainsKey((int)property.Attr2.Type))
            {
                exProperty[(int)property.Attr2.Type][1] = property.Attr2.Color;
                exProperty[(int)property.Attr2.Type][0] += property.Attr2.Value;
            }
            else
            {
                exProperty.Add((int)property.Attr2.Type, infos);
            }
        }

        if (property.Attr3.Value > 0)
        {
            int[] infos = new int[] { property.Attr3.Value, property.Attr3.Color };
            if (exProperty.ContainsKey((int)property.Attr3.Type))
            {
                exProperty[(int)property.Attr3.Type][1] = property.Attr3.Color;
                exProperty[(int)property.Attr3.Type][0] += property.Attr3.Value;
            }
            else
            {
                exProperty.Add((int)property.Attr3.Type, infos);
            }
        }

        if (property.Attr4.Value > 0)
        {
            int[] infos = new int[] { property.Attr4.Value, property.Attr4.Color };
            if (exProperty.ContainsKey((int)property.Attr4.Type))
            {
                exProperty[(int)property.Attr4.Type][1] = property.Attr4.Color;
                exProperty[(int)property.Attr4.Type][0] += property.Attr4.Value;
            }
            else
            {
                exProperty.Add((int)property.Attr4.Type, infos);
            }
        }
    }

    /// <summary>
    /// Returns the first base row matching both type and rank, else null.
    /// </summary>
    public BaseInfoData GetBaseInfoDataByTypeAndRank(int type, int rank)
    {
        BaseInfoData[] bases = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].BaseInfoSection.BaseInfoDatas;
        if (bases == null) return null;
        for (int i = 0; i < bases.Length; i++)
        {
            if (bases[i].Type == type && bases[i].Rank == rank)
            {
                return bases[i];
            }
        }
        return null;
    }

    //随机属性数据 
    public Dictionary<int, RandPropertyData> DominateInscriptionRandomPropertyDatas
    {
        get
        {
            // Built once on first read and keyed by row ID. The indexer is used rather than Add,
            // so a later row with a repeated ID replaces the earlier one instead of throwing.
            if (_dominateInscriptionRandomPropertyDatas == null)
            {
                _dominateInscriptionRandomPropertyDatas = new Dictionary<int, RandPropertyData>();
                RandPropertyData[] datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].RandPropertySection.RandPropertyDatas;
                for (int i = 0; i < datas.Length; i++) 
                {
                    _dominateInscriptionRandomPropertyDatas[datas[i].ID] = datas[i];
                }
            }

            return _dominateInscriptionRandomPropertyDatas;
        }
    }

    /// <summary>
    /// Uses the cached map; TryGetValue leaves data null when the ID is absent.
    /// </summary>
    public RandPropertyData GetRandPropertyDataByID(int iID)
    {
        RandPropertyData data = null;
        DominateInscriptionRandomPropertyDatas.TryGetValue(iID, out data);
        return data;
    }

    //获得某个基础属性百分比加成
    public int GetPercentValueProperty(string property, int orgVal = 0, int baseid = 0)
    {
        // Starting at 1 means the result is never below 1, and 1 is returned when the table or
        // base row is missing or no row qualifies.
        int maxPercent = 1;
        RandPropertyData[] datas = ViSealedXMLHashDB<NameplateData, NameplateDataCollect>.Datas[0].RandPropertySection.RandPropertyDatas;
        BaseInfoData bdata = GetBaseInfoDataByID(baseid);

        if (datas == null || bdata == null) return maxPercent;
        // The pool number is the text before the first comma in the last ';'-separated part of
        // PropertyPool. For example, "4,10;7,20" yields 7. int.Parse throws if that text is not an
        // integer.
        string[] pps = bdata.PropertyPool.Split(';');
        string[] tplNeedLv = pps[pps.Length - 1].Split(',');
        int ppvalue = int.Parse(tplNeedLv[0]);
        // Keeps the largest ValueMax among rows with this Property name and pool number.
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].Property == property && datas[i].PropertyPool == ppvalue && datas[i].ValueMax > maxPercent)
            {
                maxPercent = datas[i].ValueMax;
            }

        }

        return maxPercent;
    }

    /// <summary>
    /// Returns empty only when isShow is true and level is 0. Passing isShow false forces the
    /// formatted text even at level 0; level fills the template fetched by its text ID.
    /// </summary>
    public string ShowItemInfo(int level, bool isShow = true)
    {
        if (isShow && level == 0)
        {
            return string.Empty;
        }
        return string.Format(UICommon.GetTextName(90320390), level);
    }

    public ReceiveDataRebuyProperty GetItemPropertyResetBuy()
    {
        return Player.LocalPlayer.GetRebuyItem(MultiBattleType.SKY_MONSTER);
    }

    /// <summary>
    /// An ID with no base row also returns 0, so callers cannot tell a free item from an unknown
    /// one.
    /// </summary>
    public int GetItemPrice(int baseID)
    {
        BaseInfoData bData = GetBaseInfoDataByID(baseID);
        if (bData != null)
        {
            return bData.Price;
        }
        return 0;
    }
}
