/*
 * Maps the share table for XmlSerializer: a Root of ShareData entries, each with a function type,
 * a daily reset value, a name and a list of Step children that GetStep and IsExist search by step
 * ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;


[XmlRoot("Root")]
[XmlInclude(typeof(ShareData))]
public class ShareDatas : ViSealedXMLData
{
    [XmlElement(ElementName = "ShareData")]
    public List<ShareData> DataList = new List<ShareData>();
}

[XmlTypeAttribute("ShareData")]
public class ShareData : ViSealedXMLData2
{

    [XmlAttributeAttribute("ShareID")]
    public int ShareID;

    [XmlAttributeAttribute("FuctionType")]
    public string FuctionType;

    /// <summary>
    /// An absent DaiyReset attribute leaves the initializer value 0.
    /// </summary>
    [XmlAttributeAttribute("DaiyReset")]
    public int DaiyReset = 0;

    [XmlAttributeAttribute("Name")]
    public string Name;

    /// <summary>
    /// 阶段
    /// </summary>
    [XmlElement(ElementName = "Step")]
    public List<ShareDataStep> Items;

    /// <summary>
    /// Linear scan that returns the first step whose ID matches, or null; Items must be non-null or
    /// the foreach throws.
    /// </summary>
    public ShareDataStep GetStep(int step)
    {
        foreach (var item in Items)
        {
            if (item.ID == step)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as GetStep, reporting only whether a match exists.
    /// </summary>
    public bool IsExist(int step)
    {
        foreach (var item in Items)
        {
            if (item.ID == step)
            {
                return true;
            }
        }
        return false;
    }
}

[XmlTypeAttribute("Step")]
public class ShareDataStep
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("Condition")]
    public int Condition;

    [XmlAttributeAttribute("RewardValue")]
    public int RewardValue;

    [XmlAttributeAttribute("Desc")]
    public string Desc;
}
