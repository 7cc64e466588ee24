/*
 * Deserializes an XML Root of DominateStoneData records, each keyed by its Key attribute and
 * holding three sections: stone level rows, equip stone hole-unlock rows and beast stone
 * hole-unlock rows. The section classes only wrap arrays of flat attribute rows. The one piece of
 * logic is GetAttrList on a level row, which turns up to two attribute type/value pairs into a
 * cached AttributeList.
 */
using System.Xml.Serialization;

//支配之石数据,列表形式
[XmlRoot("Root")]
[XmlInclude(typeof(DominateStoneData))]
public class DominateStoneDataCollect : ViSealedXMLDataCollectBase<DominateStoneData>
{
    [XmlElement(ElementName = "DominateStoneData")]
    public override System.Collections.Generic.List<DominateStoneData> Datas { get { return _Datas; } set { _Datas = value; } }
}

[XmlType("DominateStoneData")]
public class DominateStoneData : ViSealedXMLDataKey
{
    [XmlAttribute("Key")] public override int Key { get { return _key; } set { _key=value; } }

    /// <summary>
    /// A section element missing from the XML leaves the matching field null, so readers must check
    /// before indexing into it.
    /// </summary>
    [XmlElement(ElementName = "DominateStoneLevel")] public DominateStoneLevelSection DominateStoneLevelSection;
    [XmlElement(ElementName = "DominateEquipStoneUnlock")] public DominateEquipStoneUnlockSection DominateEquipStoneUnlockSection;
    [XmlElement(ElementName = "DominateBeastStoneUnlock")] public DominateBeastStoneUnlockSection DominateBeastStoneUnlockSection;
}

[XmlType("DominateStoneLevel")]
public class DominateStoneLevelSection
{
    [XmlElement(ElementName = "DominateStoneLevelData")] public DominateStoneLevelData[] DominateStoneLevelDatas;
}

[XmlType("DominateEquipStoneUnlock")]
public class DominateEquipStoneUnlockSection
{
    [XmlElement(ElementName = "DominateEquipStoneUnlockData")] public DominateEquipStoneUnlockData[] DominateEquipStoneUnlockDatas;
}

[XmlType("DominateBeastStoneUnlock")]
public class DominateBeastStoneUnlockSection
{
    [XmlElement(ElementName = "DominateBeastStoneUnlockData")] public DominateBeastStoneUnlockData[] DominateBeastStoneUnlockDatas;
}

[XmlType("DominateStoneLevelData")]
public class DominateStoneLevelData
{
    [XmlAttribute("ID")] public int ID;
    /// <summary>
    /// Bound to the XML attribute named Type, not to a name matching the field.
    /// </summary>
    [XmlAttribute("Type")] public int Tone_Type;
    [XmlAttribute("Level")] public int Level;
    [XmlAttribute("Color")] public int Color;
    [XmlAttribute("Price")] public int Price;
    [XmlAttribute("Stone_Name")] public int Stone_Name;
    [XmlAttribute("Stone_ICON")] public string Stone_ICON;
    [XmlAttribute("MasterPower")] public int MasterPower;
    [XmlAttribute("AttrType_1")] public string AttrType_1;
    [XmlAttribute("AttrValue_1")] public int AttrValue_1;
    [XmlAttribute("AttrType_2")] public string AttrType_2;
    [XmlAttribute("AttrValue_2")] public int AttrValue_2;
    [XmlAttribute("SelfExp")] public int SelfExp;
    [XmlAttribute("MaxExp")] public int MaxExp;
    [XmlAttribute("Note")] public int Note;
    [XmlAttribute("Source")] public int Source;

    /// <summary>
    /// Built on the first GetAttrList call and returned as-is afterwards, so later changes to the
    /// AttrType or AttrValue fields are not reflected.
    /// </summary>
    private AttributeList _Attr;

    public AttributeList GetAttrList()
    {
        if (_Attr == null)
        {
            _Attr = new AttributeList();
            PropertyIndex pro;

            // A pair is skipped when its type string maps to PROPERTY_INDEX_NULL or its value is
            // zero or below. For example, AttrValue_1 = 0 with a valid AttrType_1 adds nothing,
            // and a row whose pairs are both skipped still returns an empty, non-null list.
            pro = AttributeList.GetType(this.AttrType_1);
            if (pro != PropertyIndex.PROPERTY_INDEX_NULL && this.AttrValue_1 > 0)
                _Attr.Add(pro, this.AttrValue_1, 1);

            pro = AttributeList.GetType(this.AttrType_2);
            if (pro != PropertyIndex.PROPERTY_INDEX_NULL && this.AttrValue_2 > 0)
                _Attr.Add(pro, this.AttrValue_2, 1);
        }
        return _Attr;
    }
}

[XmlType("DominateEquipStoneUnlockData")]
public class DominateEquipStoneUnlockData
{
    /// <summary>
    /// Equip and beast unlock rows have the same four hole type/unlock pairs but bind to different
    /// XML element names, so a change to one layout must be mirrored in the other.
    /// </summary>
    [XmlAttribute("Type")] public int Tone_type;
    [XmlAttribute("Hole_Type_1")] public int Hole_Type_1;
    [XmlAttribute("Hole_Unlock_1")] public int Hole_Unlock_1;
    [XmlAttribute("Hole_Type_2")] public int Hole_Type_2;
    [XmlAttribute("Hole_Unlock_2")] public int Hole_Unlock_2;
    [XmlAttribute("Hole_Type_3")] public int Hole_Type_3;
    [XmlAttribute("Hole_Unlock_3")] public int Hole_Unlock_3;
    [XmlAttribute("Hole_Type_4")] public int Hole_Type_4;
    [XmlAttribute("Hole_Unlock_4")] public int Hole_Unlock_4;
}

[XmlType("DominateBeastStoneUnlockData")]
public class DominateBeastStoneUnlockData
{
    [XmlAttribute("Type")] public int Tone_type;
    [XmlAttribute("Hole_Type_1")] public int Hole_Type_1;
    [XmlAttribute("Hole_Unlock_1")] public int Hole_Unlock_1;
    [XmlAttribute("Hole_Type_2")] public int Hole_Type_2;
    [XmlAttribute("Hole_Unlock_2")] public int Hole_Unlock_2;
    [XmlAttribute("Hole_Type_3")] public int Hole_Type_3;
    [XmlAttribute("Hole_Unlock_3")] public int Hole_Unlock_3;
    [XmlAttribute("Hole_Type_4")] public int Hole_Type_4;
    [XmlAttribute("Hole_Unlock_4")] public int Hole_Unlock_4;
}
