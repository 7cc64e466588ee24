/*
 * Loads breakthrough records from XML, each holding a base attribute string and six slot attribute
 * strings. Get reads the raw strings back by index. GetSlotAttr, GetBaseAttr and GetAllAttr parse
 * the strings into AttributeList objects on the first request and cache them on the record, so
 * later calls return the same instances. GetAllAttr builds on the other two getters, combining the
 * base and all six slots with a factor of 1.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 妖怪突破数据集合
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(BreakHeroData))]
public class BreakHeroDataCollect : ViSealedXMLDataCollectBase<BreakHeroData>
{
    [XmlElement(ElementName = "BreakHeroData")]
    public override List<BreakHeroData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

/// <summary>
/// 妖怪突破数据
/// </summary>
[XmlType("BreakHeroData")]
public class BreakHeroData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }
    [XmlAttribute("BaseAttribute")]
    public string BaseAttrStr;
    [XmlAttribute("SlotAttribute1")]
    public string SlotAttribute1;
    [XmlAttribute("SlotAttribute2")]
    public string SlotAttribute2;
    [XmlAttribute("SlotAttribute3")]
    public string SlotAttribute3;
    [XmlAttribute("SlotAttribute4")]
    public string SlotAttribute4;
    [XmlAttribute("SlotAttribute5")]
    public string SlotAttribute5;
    [XmlAttribute("SlotAttribute6")]
    public string SlotAttribute6;

    /// <summary>
    /// Indexes 0 to 5 return SlotAttribute1 to SlotAttribute6. Any other index, such as -1 or 6,
    /// falls through to the base attribute string.
    /// </summary>
    public string Get(int index)
    {
        switch (index)
        {
            case 0:
                return SlotAttribute1;
            case 1:
                return SlotAttribute2;
            case 2:
                return SlotAttribute3;
            case 3:
                return SlotAttribute4;
            case 4:
                return SlotAttribute5;
            case 5:
                return SlotAttribute6;
        }
        return BaseAttrStr;
    }

    private AttributeList BaseAttribute;
    /// <summary>
    /// Filled lazily as a six-element array whose positions 0 to 5 match SlotAttribute1 to
    /// SlotAttribute6.
    /// </summary>
    private AttributeList[] SlotAttribute;

    public AttributeList GetSlotAttr(int slot)
    {
        // All six slots are parsed together on the first call, whichever slot was asked for.
        if (SlotAttribute == null)
        {
            SlotAttribute = new AttributeList[6];
            SlotAttribute[0] = new AttributeList();
            SlotAttribute[0].Init(SlotAttribute1);
            SlotAttribute[1] = new AttributeList();
            SlotAttribute[1].Init(SlotAttribute2);
            SlotAttribute[2] = new AttributeList();
            SlotAttribute[2].Init(SlotAttribute3);
            SlotAttribute[3] = new AttributeList();
            SlotAttribute[3].Init(SlotAttribute4);
            SlotAttribute[4] = new AttributeList();
            SlotAttribute[4].Init(SlotAttribute5);
            SlotAttribute[5] = new AttributeList();
            SlotAttribute[5].Init(SlotAttribute6);
        }
        // Unlike Get, an out-of-range slot returns null rather than the base attributes; for
        // example, slot 6 gives null.
        if (slot < 0 || slot >= SlotAttribute.Length)
            return null;
        return SlotAttribute[slot];
    }

    public AttributeList GetBaseAttr()
    {
        if (BaseAttribute == null)
        {
            BaseAttribute = new AttributeList();
            BaseAttribute.Init(BaseAttrStr);
        }
        return BaseAttribute;
    }

    private AttributeList AllAttribute;

    public AttributeList GetAllAttr()
    {
        // Once built, the combined list is never rebuilt, so the attribute strings must already be
        // set before the first call.
        if (AllAttribute == null)
        {
            AllAttribute = new AttributeList();
            AllAttribute.Add(GetBaseAttr(), 1d);
            AllAttribute.Add(GetSlotAttr(0), 1d);
            AllAttribute.Add(GetSlotAttr(1), 1d);
            AllAttribute.Add(GetSlotAttr(2), 1d);
            AllAttribute.Add(GetSlotAttr(3), 1d);
            AllAttribute.Add(GetSlotAttr(4), 1d);
            AllAttribute.Add(GetSlotAttr(5), 1d);
        }
        return AllAttribute;
    }
}
