/*
 * Maps an XML Root of BuffMonsterData elements into a keyed list. Each record is keyed by its
 * SpaceID attribute and holds its BuffMonsterEntry children as an array.
 */
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(BuffMonsterData))]
public class BuffMonsterDataCollect : ViSealedXMLDataCollectBase<BuffMonsterData>
{
    [XmlElement(ElementName = "BuffMonsterData")]
    public override System.Collections.Generic.List<BuffMonsterData> Datas { get { return _Datas; } set { _Datas = value; } }
}

[XmlInclude(typeof(TriggerSpace))]
[XmlType("BuffMonsterData")]
public class BuffMonsterData : ViSealedXMLDataKey
{
    [XmlAttribute("SpaceID")] public override int Key { get { return _key; } set { _key=value; } }
    [XmlElement(ElementName = "BuffMonsterEntry")]
    public BuffMonsterEntry[] BuffMonsterEntrys;
}
