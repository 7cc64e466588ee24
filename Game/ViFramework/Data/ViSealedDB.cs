/*
 * Keeps one static table per row type T. LoadContent clears the table, parses the XML, builds each
 * row with ViSealedDataReader and indexes valid IDs in _idIndex, which maps an ID to its position
 * in _datas. Lookups go through that map: Data falls back to a shared default row and logs a note,
 * GetData returns null, and HasData and Verify only test the map. _loaded is set at the end of a
 * finished load and reset by Clear.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

/// <summary>
/// 数据表。每个类型一张表，LoadContent读入XML：根节点下每个元素为一行，属性名为字段名(见ViSealedDataReader)。
/// Data(ID)找不到时返回共用的默认行；GetData(ID)找不到时返回null(调用处多以null判断有无此行)
/// </summary>
public static class ViSealedDB<T> where T : ViSealedData, new()
{
    public static List<T> Datas { get { return _datas; } }
    public static int Count { get { return _datas.Count; } }
    public static bool QueryDataLoadState() { return _loaded; }

    public static T Data(int ID)
    {
        int index;
        if (_idIndex.TryGetValue(ID, out index))
        {
            return _datas[index];
        }
        ViDebuger.Note("cannot find data:" + ID + " dbType:" + typeof(T).Name);
        return _defaultData;
    }
    /// <summary>
    /// uint IDs are cast to int, so IDs above int.MaxValue become negative keys, which LoadContent
    /// never indexes.
    /// </summary>
    public static T Data(uint ID) { return Data((int)ID); }
    public static T GetData(int ID)
    {
        int index;
        return _idIndex.TryGetValue(ID, out index) ? _datas[index] : null;
    }
    public static T GetData(uint ID) { return GetData((int)ID); }

    public static bool HasData(int ID) { return _idIndex.ContainsKey(ID); }
    public static bool HasData(uint ID) { return HasData((int)ID); }
    public static bool Verify(int ID) { return _idIndex.ContainsKey(ID); }
    public static bool Verify(uint ID) { return Verify((int)ID); }

    public static void Clear()
    {
        _datas.Clear();
        _idIndex.Clear();
        _loaded = false;
    }

    /// <summary>
    /// 读入一张表。ID必须大于0且不重复，否则该行只留在Datas里、不能按ID找到
    /// </summary>
    public static void LoadContent(string content)
    {
        // Clear runs first, so a load that throws midway leaves a partial table with _loaded
        // false.
        Clear();
        var document = new XmlDocument();
        // A null resolver keeps external DTDs and entities from being fetched while parsing.
        document.XmlResolver = null;
        document.LoadXml(content);
        FieldInfo[] fields = ViSealedDataAssisstant.GetFeilds(typeof(T));
        foreach (XmlNode node in document.DocumentElement.ChildNodes)
        {
            var element = node as XmlElement;
            // Comment, text and whitespace children are skipped; only elements become rows.
            if (element == null)
            {
                continue;
            }
            T data = new T();
            ViSealedDataReader.Read(element, fields, data);
            if (data.ID <= 0 || _idIndex.ContainsKey(data.ID))
            {
                ViDebuger.Note("[数据Key(ID)无效或重复][ID: " + data.ID + " ][DataType: " + typeof(T).Name + " ]");
            }
            else
            {
                // The stored index is the row's position before Add, so the third row read maps to
                // 2. Rows rejected for a bad ID still take a slot in Datas, so positions count
                // them too.
                _idIndex.Add(data.ID, _datas.Count);
            }
            _datas.Add(data);
        }
        _loaded = true;
    }

    private static List<T> _datas = new List<T>();
    private static Dictionary<int, int> _idIndex = new Dictionary<int, int>();
    /// <summary>
    /// Built once per T by the static initializer and returned for every Data miss, so changing it
    /// affects all later misses.
    /// </summary>
    private static T _defaultData = _NewDefault();

    //默认行同一行没有属性的数据
    static T _NewDefault()
    {
        T data = new T();
        // An element with no attributes or children leaves every field at its default, except
        // wrapper fields with a Value field, which get fresh instances.
        ViSealedDataReader.Read(new XmlDocument().CreateElement("Row"), ViSealedDataAssisstant.GetFeilds(typeof(T)), data);
        return data;
    }
    private static bool _loaded = false;
}
