/*
 * Maps a Root element of EstimateData rows into the inherited list. Each row stores its ID
 * attribute as the key in the inherited _key field and carries one integer NoteID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(EstimateData))]
public class EstimateDataCollect  : ViSealedXMLDataCollectBase<EstimateData>
{
    [XmlElement(ElementName = "EstimateData")]
    public override List<EstimateData> Datas
    {
        get
        {
            return _Datas;
        }
        set
        {
            _Datas = value;
        }
    }

}

[XmlType("EstimateData")]
public class EstimateData : ViSealedXMLDataKey
{

    [XmlAttribute("ID")]
    public override int Key
    {
        get
        {
            return _key;
        }
        set
        {
            _key = value;
        }
    }

    [XmlAttribute("NoteID")]
    public int NoteID;
    

}
