/*
 * Reads the open-function table. Each OpenFunction record, keyed by ID, gives a style, note and
 * icon name, the OpenTask number it depends on and a Position string.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(OpenFunction))]
public class OpenFunctionDataCollect : ViSealedXMLDataCollectBase<OpenFunction>
{
    [XmlElement(ElementName = "OpenFunctionData")]
    public override List<OpenFunction> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("OpenFunctionData")]
public class OpenFunction : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Style")]
    public int Style;

    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("IconName")]
    public string IconName;

    [XmlAttribute("OpenTask")]
    public int OpenTask;

    /// <summary>
    /// Position is stored as unparsed text, and this class does not split or convert it.
    /// </summary>
    [XmlAttribute("Position")]
    public string Position;
}
