/*
 * Load0 fills the static ViConstValue fields of ConstValue from ConstValue.xml by reflection.
 * Load1 routes every other XML file in the data folder by its type: key-hashed XML data and plain
 * XML data get lazy DBs with file-reading callbacks, and other sealed data loads through
 * ViDBAsyncUnit. Each Load call ends by invoking DataCompletedCallback once, even when files or
 * the folder are missing. Malformed XML or an unparsable constant throws before completion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;

/// <summary>
/// 启动时读入数据：Load0读常量表(ConstValue.xml：每行&lt;Const name="常量名" value="值"/&gt;，列表值以逗号分隔)，
/// Load1读入StreamingAssets/Data下其余的表(文件名为ViSealedData的类型名)。技能配置在这些表里，读完即可用
/// </summary>
public class GameDataManager
{
    public delegate void DeleDataCompleted();
    public DeleDataCompleted DataCompletedCallback;

    public static List<ViDBAsyncUnit> ViDBAsyncUnitArray = new List<ViDBAsyncUnit>();

    const string ConstValueTableName = "ConstValue";

    static string DataFolder { get { return Application.streamingAssetsPath + "/Data/"; } }

    public void Load0()
    {
        // A missing constant table is only logged, and completion still follows.
        string constPath = DataFolder + ConstValueTableName + ".xml";
        if (File.Exists(constPath))
        {
            LoadConstValue(File.ReadAllText(constPath));
        }
        else
        {
            Debug.LogError("GameDataManager,no const table:" + constPath);
        }
        Completed();
    }

    public void Load1()
    {
        if (Directory.Exists(DataFolder))
        {
            Assembly assembly = typeof(GameDataManager).Assembly;
            foreach (string path in Directory.GetFiles(DataFolder, "*.xml"))
            {
                string name = Path.GetFileNameWithoutExtension(path);
                // The name is looked up without a namespace, so the class must share the file's
                // name exactly. For example, SpellStruct3.xml maps to SpellStruct3.
                Type dataType = assembly.GetType(name);
                // The constant table is skipped here because Load0 already handled it.
                if (name == ConstValueTableName)
                {
                    continue;
                }
                // The key-hashed check comes first, so a type that matches both XML bases goes to
                // the hash DB.
                if (dataType != null && typeof(ViSealedXMLDataKey).IsAssignableFrom(dataType))
                {
                    BootXMLHashDB(dataType, path);
                    continue;
                }
                if (dataType != null && typeof(ViSealedXMLData).IsAssignableFrom(dataType))
                {
                    BootXMLDB(dataType, path);
                    continue;
                }
                // Files with no matching type, or whose type is not sealed data, are logged and
                // skipped.
                if (dataType == null || !typeof(ViSealedData).IsAssignableFrom(dataType))
                {
                    Debug.LogError("GameDataManager,no table type:" + name);
                    continue;
                }
                new ViDBAsyncUnit(dataType, path).DBLoadData();
            }
        }
        // The flag is set even when the data folder does not exist.
        DataInitFlag.SkillConfigDataIsInitalization = true;
        Completed();
    }

    /// <summary>
    /// 哈希表(ViSealedXMLHashDB&lt;T, T 的集合类&gt;)：登记读文件的回调，首次用到时读入
    /// </summary>
    static void BootXMLHashDB(Type dataType, string path)
    {
        // 集合类多名为 T+"Collect"，也有另起名字的(OpenFunction 的是 OpenFunctionDataCollect)：按基类找。
        // 一种数据可有几个集合类(DailyMainTaskData 的日常、主线两个)，各读同一文件里自己的元素：每个都登记
        Type collectBase = typeof(ViSealedXMLDataCollectBase<>).MakeGenericType(dataType);
        // Only direct subclasses of the collect base match, and every assembly type is scanned
        // once for each data type.
        foreach (Type collectType in Array.FindAll(dataType.Assembly.GetTypes(), t => t.BaseType == collectBase))
        {
            Type db = typeof(ViSealedXMLHashDB<,>).MakeGenericType(dataType, collectType);
            // The file is read only when the DB calls the callback. The path is captured, and the
            // name argument is ignored.
            ViIStream.LoadDataCB load = name => new BlobStream { Datas = File.ReadAllBytes(path) };
            db.GetMethod("BootDB").Invoke(null, new object[] { dataType.Name, load, false });
        }
    }

    /// <summary>
    /// 单份XML数据(ViSealedXMLDB&lt;T&gt;)：登记读文件的回调，首次用到时读入
    /// </summary>
    static void BootXMLDB(Type dataType, string path)
    {
        Type db = typeof(ViSealedXMLDB<>).MakeGenericType(dataType);
        ViIStream.LoadDataCB load = name => new BlobStream { Datas = File.ReadAllBytes(path) };
        db.GetMethod("BootDB").Invoke(null, new object[] { dataType.Name, load, false });
    }

    void Completed()
    {
        if (DataCompletedCallback != null)
        {
            DataCompletedCallback();
        }
    }

    static void LoadConstValue(string content)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(content);
        Dictionary<string, string> values = new Dictionary<string, string>();
        Dictionary<string, string> descs = new Dictionary<string, string>();
        // Non-element nodes such as XML comments are skipped. For a repeated name, the later row
        // wins. A missing desc attribute gives an empty string.
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                values[element.GetAttribute("name")] = element.GetAttribute("value");
                descs[element.GetAttribute("name")] = element.GetAttribute("desc");
            }
        }
        foreach (FieldInfo field in typeof(ConstValue).GetFields(BindingFlags.Static | BindingFlags.Public))
        {
            string text;
            // Fields of any other type, and fields with no matching row, keep their compiled
            // defaults.
            if (!field.FieldType.IsGenericType || field.FieldType.GetGenericTypeDefinition() != typeof(ViConstValue<>)
                || !values.TryGetValue(field.Name, out text))
            {
                continue;
            }
            FieldInfo valueField = field.FieldType.GetField("Value");
            valueField.SetValue(field.GetValue(null), ParseValue(valueField.FieldType, text));
            // A desc entry always exists, because both dictionaries are filled together.
            field.FieldType.GetField("Desc").SetValue(field.GetValue(null), descs[field.Name]);
        }
    }

    static object ParseValue(Type type, string text)
    {
        if (type == typeof(List<int>))
        {
            List<int> list = new List<int>();
            // Empty items are dropped and spaces are trimmed, so "1, 2,,3" gives [1, 2, 3]. A
            // non-number throws FormatException and stops the remaining constants.
            foreach (string item in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add(int.Parse(item.Trim(), CultureInfo.InvariantCulture));
            }
            return list;
        }
        // Invariant culture parses "0.5" the same way whatever the device locale is.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
