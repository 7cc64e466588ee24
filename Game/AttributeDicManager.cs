/*
 * Caches ViSealedDB attribute-name records by their type and formats attribute names and values
 * for display. Init must run first; until then every lookup fails, names come back empty and
 * values use the non-percent rules. GetAttValue gives a percent string when IsPercent is 1, one
 * decimal for types 100 and up, and the plain integer otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttributeDicManager
{
    private static AttributeDicManager _instance;
    private Dictionary<int, AttributeNameStruct> _dic = new Dictionary<int, AttributeNameStruct>();

    private AttributeDicManager()
    {
        if (_instance != null)
            return;
        _instance = this;
    }

    public static AttributeDicManager Instance()
    {
        if (_instance == null)
            new AttributeDicManager();
        return _instance;
    }

    public void Init()
    {
        _dic.Clear();
        for (int i = 0; i < ViSealedDB<AttributeNameStruct>.Datas.Count; i++)
        {
            int type = ViSealedDB<AttributeNameStruct>.Datas[i].type;
            // A later record with the same type overwrites an earlier one.
            _dic[type] = ViSealedDB<AttributeNameStruct>.Datas[i];
        }
    }

    public string GetAttrName(int type)
    {
        AttributeNameStruct data = new AttributeNameStruct();
        if (TryGetByType(type, ref data))
        {
            return data.Name;
        }
        return string.Empty;
    }

    public string GetAttValue(int type, int value)
    {
        AttributeNameStruct data = new AttributeNameStruct();
        if (TryGetByType(type, ref data) && data.IsPercent.Value == 1)
        {
            // E.g. 1234 becomes 12.34, rounds to "12.3" and prints "12.3%"; 500 gives "5.0", which
            // parses back to 5 and prints "5%".
            return string.Format("{0}{1}", float.Parse((value / 100.0f).ToString("#0.0")).ToString(), "%");
        }
        if (type >= 100)//加成属性特判
        {
            return _AddZeroToFloat(value / 100.0f);
        }
        return string.Format("{0}", value);
    }

    private string _AddZeroToFloat(float value)
    {
        if (((int)(value * 10)) % 10 == 0)
        {
            // Values from 0.05 up to 0.1 round up to "0.1", which already shows a tenth, so they
            // must not get ".0" appended.
            if (value >= 0.05 && value < 0.1)
            {
                return string.Format("{0}", float.Parse(value.ToString("#0.0")).ToString());
            }
            // float.ToString drops a zero tenth, so 5.0 prints as "5" and ".0" is added back to
            // give "5.0".
            return string.Format("{0}.0", string.Format("{0}", float.Parse(value.ToString("#0.0")).ToString()));
        }
        return string.Format("{0}", float.Parse(value.ToString("#0.0")).ToString());
    }

    public bool TryGetByType(int type, ref AttributeNameStruct data)
    {
        if (_dic.ContainsKey(type))
        {
            data = _dic[type];
            return true;
        }
        return false;
    }
}
