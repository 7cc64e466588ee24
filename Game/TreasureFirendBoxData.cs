/*
 * Reads the friend box table. Each TreasureFirendBox record sets a skin, a reward string,
 * FirendBoxLast and FirendBoxTimes values, and a required player count.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(TreasureFirendBox))]
public class TreasureFirendBoxDataCollect : ViSealedXMLDataCollectBase<TreasureFirendBox>
{
    [XmlElement(ElementName = "TreasureFirendBoxData")]
    public override List<TreasureFirendBox> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("TreasureFirendBoxData")]
public class TreasureFirendBox : ViSealedXMLDataKey
{
    /// <summary>
    /// The Key comes from the Rank attribute, so records are identified, and looked up by key, by
    /// their rank.
    /// </summary>
    [XmlAttribute("Rank")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("FirendBoxSkin")]
    public int FirendBoxSkin;

    [XmlAttribute("FirendBoxReward")]
    public string FirendBoxReward;

    [XmlAttribute("FirendBoxLast")]
    public int FirendBoxLast;

    [XmlAttribute("FirendBoxTimes")]
    public int FirendBoxTimes;

    [XmlAttribute("RequirePlayer")]
    public int RequirePlayer;
}
