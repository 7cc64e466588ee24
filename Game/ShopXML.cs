/*
 * Holds two XML tables: shop groups, each with a type, refresh time rule, refresh cooldown and
 * random rule string, and shop items, each with type, set, item, cost and weight values.
 * ShopItemDataManager copies the item table into a dictionary keyed by ID on first access of
 * Instance and serves lookups from it; group rows have no such index or ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


#region shopGroup
[XmlRoot("Root")]
[XmlInclude(typeof(ShopGroupData))]
public class ShopGroupDatalist : ViSealedXMLData
{
    [XmlElement(ElementName = "ShopGroupData")]
    public List<ShopGroupData> list = new List<ShopGroupData>();
}

[XmlType("ShopGroupData")]
public class ShopGroupData
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("Time")]
    public string Time;//刷新时间 012304000800这样的规则
    [XmlAttribute("CD")]
    public int CD;//刷新cd
    [XmlAttribute("Group")]
    public string Group;//随机规则
}
#endregion

#region shopItem

[XmlRoot("Root")]
[XmlInclude(typeof(ShopItemData))]
public class ShopItemDatalist : ViSealedXMLData
{
    [XmlElement(ElementName = "ShopItemData")]
    public List<ShopItemData> list = new List<ShopItemData>();
}

[XmlType("ShopItemData")]
public class ShopItemData : ViSealedXMLData2
{
    [XmlAttribute("Type")]
    public int Type;
    [XmlAttribute("Set")]
    public int Set;
    [XmlAttribute("ItemID")]
    public int ItemID;
    [XmlAttribute("ItemType")]
    public int ItemType;
    [XmlAttribute("ItemNum")]
    public int ItemNum;
    [XmlAttribute("CostType")]
    public int CostType;
    [XmlAttribute("Cost")]
    public int Cost;
    [XmlAttribute("Weight")]
    public int Weight;
}

public class ShopItemDataManager
{
    bool _isInited;
    private Dictionary<uint, ShopItemData> _dic = new Dictionary<uint, ShopItemData>();

	public ShopItemDataManager()
    {
        Init();
    }

    static ShopItemDataManager _mInstance = null;
    public static ShopItemDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ShopItemDataManager();
            }
            return _mInstance;
        }
    }

    public ShopItemData GetData(uint id)
    {
        // An unknown ID is logged and returns null, so callers must check the result.
        if (!_dic.ContainsKey(id))
        {
            HayUtil.Debug.LogError("No Data!");
            return null;
        }
        return _dic[id];
    }

    public void Init()
    {
        // Later calls return at once, so the dictionary keeps what the first call read.
        if (_isInited)
            return;

        for (int i = 0; i < ViSealedXMLDB<ShopItemDatalist>.GetData().list.Count; i++)
        {
            // A repeated ID overwrites the earlier entry, so the last row wins; the ID is cast to
            // uint to match the dictionary key.
            _dic[(uint)ViSealedXMLDB<ShopItemDatalist>.GetData().list[i].ID] = ViSealedXMLDB<ShopItemDatalist>.GetData().list[i];
        }
        _isInited = true;
    }
}

#endregion
