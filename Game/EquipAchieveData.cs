/*
 * Maps the equipment achievement XML table. The collect class reads every EquipAchieveData element
 * under Root into its Datas list, and each element's attributes fill one keyed record.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(EquipAchieveData))]
public class EquipAchieveDataCollect : ViSealedXMLDataCollectBase<EquipAchieveData>
{
    [XmlElement(ElementName = "EquipAchieveData")]
    public override List<EquipAchieveData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("EquipAchieveData")]
public class EquipAchieveData : ViSealedXMLDataKey
{
    /// <summary>
    /// Key binds to the ID attribute and is stored in the base key field, so a record is identified
    /// by its ID.
    /// </summary>
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("Condition")]
    public int Condition;

    [XmlAttribute("ConditionValue")]
    public int ConditionValue;

    [XmlAttribute("AcheiveID")]
    public int AcheiveID;

    [XmlAttribute("Icon")]
    public string Icon;
}
