/*
 * Holds step reward rows read from XML: each row lists Step entries pairing an integer value with
 * a RewardID, kept in XML order with no sorting or lookup here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(StepRewardData))]
public class StepRewardDatalist : ViSealedXMLData
{
    [XmlElement(ElementName = "StepRewardData")]
    public List<StepRewardData> list = new List<StepRewardData>();
}

[XmlType("StepRewardData")]
public class StepRewardData : ViSealedXMLData2
{
    public StepRewardData()
    {
    }
    [XmlElement(ElementName = "Step")]
    public List<Step> Steps;
}

[XmlType("Step")]
public class Step
{
    [XmlAttribute("value")]
    public int value;
    [XmlAttribute("RewardID")]
    public int RewardID;
}
