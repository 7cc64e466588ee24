/*
 * Holds cost tables read from XML: each CostData row, typed by CostType, maps a count Num to a
 * Cost.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


#region CostData
[XmlRoot("Root")]
[XmlInclude(typeof(CostData))]
public class CostDatalist : ViSealedXMLData
{
    [XmlElement(ElementName = "CostData")]
    public List<CostData> list = new List<CostData>();
}

[XmlType("CostData")]
public class CostData : ViSealedXMLData2
{
    [XmlAttribute("CostType")]
    public int CostType;
    [XmlElement(ElementName = "Data")]
    public List<NumCostData> NumCostDatas;

    public int GetCostByNum(int num)
    {
        for (int i = 0; i < NumCostDatas.Count; i++)
        {
            if (NumCostDatas[i].Num == num)
                return NumCostDatas[i].Cost;
        }

        // With no exact Num match the last pair is used: pairs Num 1,2,3 with Cost 10,20,30 and
        // num 7 give 30; an empty list makes the index -1 and throws.
        return NumCostDatas[NumCostDatas.Count - 1].Cost;
    }
}

[XmlType("Data")]
public class NumCostData
{
    [XmlAttribute("Num")]
    public int Num;
    [XmlAttribute("Cost")]
    public int Cost;
}
#endregion
