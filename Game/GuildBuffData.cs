/*
 * Loads guild buff records from XML, each listing the buff groups it covers. Verify reports
 * whether a group is in that list. It builds a lookup dictionary from BuffGroups on its first call
 * and reuses it afterwards.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 工会Buff
/// </summary>
[XmlRoot("Root")]
[XmlInclude(typeof(BuffGuildData))]
public class BuffGuildDataCollect : ViSealedXMLDataCollectBase<BuffGuildData>
{
    [XmlElement(ElementName = "BuffGuildData")]
    public override List<BuffGuildData> Datas
    {
        get { return base._Datas; }
        set { base._Datas = value; }
    }
}

[XmlType("BuffGuildData")]
public class BuffGuildData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")]
    public override int Key
    {
        get { return base._key; }
        set { base._key = value; }
    }

    [XmlAttribute("Note")]
    public string Note;

    [XmlAttribute("BuffGroup")]
    public int[] BuffGroups;

    /// <summary>
    /// Each group ID is stored as both key and value, so only key membership matters. XmlIgnore
    /// keeps this field out of serialization.
    /// </summary>
    [XmlIgnore]
    System.Collections.Generic.Dictionary<int, int> _mBuffGroupDict = null;
    public bool Verify(int _Group)
    {
        if (_mBuffGroupDict == null)
        {
            _mBuffGroupDict = new System.Collections.Generic.Dictionary<int,int>(new Int32Compare());
            // A null or empty BuffGroups leaves the dictionary empty, so Verify then returns false
            // for every group.
            if (this.BuffGroups != null && this.BuffGroups.Length > 0)
            {
                for (var ii = 0; ii < this.BuffGroups.Length; ++ii)
                {
                    // Repeated groups in the attribute are skipped, because Dictionary.Add throws
                    // on a key it already holds.
                    if (_mBuffGroupDict.ContainsKey(this.BuffGroups[ii])) continue;
                    _mBuffGroupDict.Add(this.BuffGroups[ii], this.BuffGroups[ii]);
                }
            }
        }
        return _mBuffGroupDict.ContainsKey(_Group);
    }
}
