/*
 * Reads the hero blessing table. Each record, keyed by HeroID, holds nested Blessing elements that
 * pair an EffectLevel with comma-separated Effect text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root"), XmlInclude(typeof(BlessingEffectData))]
public class BlessingEffectDataCollect : ViSealedXMLDataCollectBase<BlessingEffectData>
{
    [XmlElement(ElementName = "BlessingEffectData")]
    public override List<BlessingEffectData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("BlessingEffectData")]
public class BlessingEffectData : ViSealedXMLDataKey
{
    [XmlAttribute("HeroID")]
    public override int Key
    {
        set { base._key = value; }
        get { return base._key; }
    }

    [XmlAttribute("Note")]
    public string Note;

    [XmlElement(ElementName = "Blessing")]
    public Blessing[] Blessings;

    /// <summary>
    /// Scans Blessings in order and splits the Effect of the first entry whose EffectLevel equals
    /// level, so Effect "4,9" yields {"4", "9"}. It returns null when no level matches. Blessings
    /// must be non-null, because its Length is read directly.
    /// </summary>
    public string[] GetLQEffectsByBlessLevel(int level)
    {
        for (int i = 0; i < Blessings.Length; i++)
        {
            if (Blessings[i].EffectLevel == level)
            {
                return Blessings[i].Effect.Split(',');
            }
        }

        return null;
    }
}

[XmlType("Blessing")]
public class Blessing 
{
    [XmlAttribute("EffectLevel")]
    public int EffectLevel;

    [XmlAttribute("Effect")]
    public string Effect;
}
