/*
 * Holds the equipment attach-attribute table, where each record carries nested EquipItem entries
 * that each have a threshold. GetAttr and GetPassiveSpell walk the same EquipItems array with the
 * same cut-off on Num. GetAttr collects Type 1 entries as attributes, and GetPassiveSpell collects
 * Type 2 entries as spell IDs.
 */
using HayUtil;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(EquipAttachAttrData)) ]
public class EquipAttachAttrDataCollect : ViSealedXMLDataCollectBase<EquipAttachAttrData>
{
    [XmlElement(ElementName = "EquipAttachAttrData")]
    public override List<EquipAttachAttrData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("EquipAttachAttrData")]
public class EquipAttachAttrData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("NameID")]
    public int NameID;

    [XmlAttribute("SuitList")]
    public string suitList;
    private int[] _suitList;
    /// <summary>
    /// Parses the comma-separated suitList on first read and caches the result. A null or empty
    /// suitList gives an empty array, and "3,5" gives {3, 5}. A blank or non-numeric token makes
    /// int.Parse throw.
    /// </summary>
    public int[] SuitList
    {
        get {
            if (_suitList == null)
            {

                if (suitList == null)
                {
                    return _suitList = new int[0];
                }
                if (suitList == string.Empty)
                {
                    return _suitList = new int[0];
                }

                string[] b = suitList.Split(',');
                _suitList = new int[b.Length];

                for (int i = 0; i < b.Length; i++)
                {
                    _suitList[i] = int.Parse(b[i]);
                }
            }

            return _suitList;
        }
    }

    [XmlElement(ElementName = "EquipItem")]
    public EquipItem[] EquipItems;

    public AttributeList GetAttr(int Num)
    {
        AttributeList attribute = new AttributeList();
        if (EquipItems == null)
        {
            Debug.LogWarning("EquipAttachAttrData 配置错误, ID[" + Key.ToString() +"]无子节点");
            return attribute;
        }
        // The loop stops at the first item whose ConditionValue exceeds Num, so any later item is
        // skipped even if its own threshold is met. For example, thresholds 2, 4, 6 with Num 5
        // examine only the first two items.
        foreach (var item in EquipItems)
        {
            if (Num < item.ConditionValue)
                break;

            if (item.Type == 1)
            {
                attribute.Add(AttributeList.GetType(item.PropertyID), item.PropertyValue, 1d);
            }
        }
        return attribute;
    }

    public void GetPassiveSpell(int Num, ref HashSet<int> kSpellList)
    {
        if (EquipItems == null)
        {
            Debug.LogWarning("EquipAttachAttrData 配置错误, ID[" + Key.ToString() + "]无子节点");
            return;
        }
        foreach (var item in EquipItems)
        {
            if (Num < item.ConditionValue)
                break;

            if (item.Type == 2)
            {
                // PropertyID is parsed as a number here. Zero or negative IDs are dropped, and the
                // HashSet ignores duplicates.
                int nId = int.Parse(item.PropertyID);
                if (nId > 0)
                    kSpellList.Add(nId);
            }
        }
    }
}
