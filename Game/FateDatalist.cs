/*
 * Binds each FateData element under Root to the inherited _Datas list through the overridden Datas
 * property.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(FateData))]
public class FateDatalist : ViSealedXMLDataCollectBase<FateData>
{
     [XmlElement(ElementName = "FateData")]
     override public List<FateData> Datas
     {
         get { return this._Datas; }
         set { this._Datas = value; }
     }
}
