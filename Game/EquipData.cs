/*
 * Describes one equipment record read from XML attributes: display fields, suit and rank data,
 * three base attribute slots stored as ID/value pairs, and acquisition settings. ProfessionList
 * turns the comma-separated profession text into integers, and GetAttr turns the three base slots
 * into an AttributeList.
 */
using System.Xml.Serialization;

[XmlType("EquipData")]
public class EquipData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Icon")]
    public string Icon;

    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("NameID")]
    public int NameID;

    [XmlAttribute("SuitID")]
    public int SuitID;

    [XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("Rank")]
    public int Rank;

    [XmlAttribute("QualityMaxValue")]
    public int QualityMaxValue;

    [XmlAttribute("AttachEffect")]
    public int AttachEffect;

    [XmlAttribute("StrengthEffect")]
    public int StrengthEffect;

    [XmlAttribute("ProfessionList")]
    public string profession;
    private int[] _professionList;
    /// <summary>
    /// Built once from the comma-separated profession attribute and then cached, so "1,3" becomes
    /// {1, 3}. The attribute must be present, because Split is called on profession directly and a
    /// null value makes it throw.
    /// </summary>
    public int[] ProfessionList
    {
        get
        {
            if (_professionList == null)
            {
                string[] b = profession.Split(',');
                _professionList = new int[b.Length];

                for (int i = 0; i < b.Length; i++)
                {
                    _professionList[i] = int.Parse(b[i]);
                }
            }

            return _professionList;
        }
    }

    [XmlAttribute("BaseAttrID1")]
    public string BaseAttrID1;

    [XmlAttribute("BaseAttrValue1")]
    public int BaseAttrValue1;

    [XmlAttribute("BaseAttrID2")]
    public string BaseAttrID2;

    [XmlAttribute("BaseAttrValue2")]
    public int BaseAttrValue2;

    [XmlAttribute("BaseAttrID3")]
    public string BaseAttrID3;

    [XmlAttribute("BaseAttrValue3")]
    public int BaseAttrValue3;
	
    [XmlAttribute("GetWayID")]
    public int GetWayID;

    [XmlAttribute("ChipID")]
    public int ChipID;

    [XmlAttribute("ChipCount")]
    public int ChipCount;
	
	[XmlAttribute("AllProfession")]
    public int AllProfession;

    /// <summary>
    /// Builds a fresh AttributeList on each call. Each base slot is set by mapping its ID string
    /// through AttributeList.GetType and storing the paired value.
    /// </summary>
    public AttributeList GetAttr()
    {
        AttributeList attribute = new AttributeList();
        attribute.Set(AttributeList.GetType(BaseAttrID1), BaseAttrValue1);
        attribute.Set(AttributeList.GetType(BaseAttrID2), BaseAttrValue2);
        attribute.Set(AttributeList.GetType(BaseAttrID3), BaseAttrValue3);
        return attribute;
    }
}
