/*
 * Maps the localised story text table for XmlSerializer and indexes it through a generic loading
 * base. DBManager's constructor calls Init, which runs the subclass's _InitDB once to fill _dic,
 * and GetData then looks rows up by uint or int ID. StoryLocalDataManager fills _dic from the List
 * of the StoryLocalDatalist entry at index 0.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Root")]
[XmlInclude(typeof(StoryLocalData))]
public class StoryLocalDatalist : ViSealedXMLData
{
    [XmlElement(ElementName = "StoryLocalData")]
    public List<StoryLocalData> List = new List<StoryLocalData>();
}

[XmlTypeAttribute("StoryLocalData")]
public class StoryLocalData
{
    [XmlAttributeAttribute("ID")]
    public int ID;

    [XmlAttributeAttribute("Local")]
    public string Local;

    [XmlAttributeAttribute("Local1")]
    public string Local1;
}

public class DBManager<T,P>
{
    protected Dictionary<uint, P> _dic = new Dictionary<uint, P>();

    public DBManager()
    {
        Init();
    }

    public bool IsExists(uint id)
    {
        return _dic.ContainsKey(id);
    }

    private bool _isInited = false;
    /// <summary>
    /// The _isInited flag turns repeat calls into no-ops, so _InitDB runs at most once per
    /// instance.
    /// </summary>
    public void Init()
    {
        if (_isInited)
            return;
        _InitDB();
        _isInited = true;
    }

    protected virtual void _InitDB()
    {

    }

    /// <summary>
    /// A missing ID yields default(P), which is null for class row types such as StoryLocalData.
    /// </summary>
    public P GetData(uint id)
    {
        if (IsExists(id) == true)
        {
            return _dic[id];
        }
        return default(P);
    }

    public P GetData(int id)
    {
        // Unchecked cast: -1 becomes 4294967295, matching the key _InitDB stores for a row with ID
        // -1.
        uint _id = (uint)id;
        return GetData(_id);
    }
}

public class StoryLocalDataManager : DBManager<StoryLocalDatalist, StoryLocalData>
{
    private static StoryLocalDataManager _mInstance = null;

    public StoryLocalDataManager()
    {

    }
    public static StoryLocalDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new StoryLocalDataManager();
            }
            return _mInstance;
        }
    }
    protected override void _InitDB()
    {
        for (int i = 0; i < ViSealedXMLDB<StoryLocalDatalist>.GetData(0).List.Count; ++i)
        {
            _dic[(uint)ViSealedXMLDB<StoryLocalDatalist>.GetData(0).List[i].ID] = ViSealedXMLDB<StoryLocalDatalist>.GetData(0).List[i];
        }
    }
}
