/*
 * Keeps a singleton linked list of HPData, looked up by ID with linear scans from the head, and
 * republishes value changes of entries added through Add via its own OnValueChanged. The one- and
 * two-argument CreateHP create a bare entry only when the ID is missing, and the two-argument one
 * then sets its style. The five-argument CreateHP creates the entry or updates style, maximum,
 * name and title in place. SetHPStyle, SetName, SetTitle, SetPosition, HideHP and SetValue change
 * only existing entries and skip unknown IDs silently, while SetMaxValue creates one. Remove
 * unlinks the node matched by ID.
 */
using UnityEngine;

/// <summary>
/// 血条的数据管理
/// </summary>
public class HPManager : ViDoubleLink3<HPData>
{		
	//字段
    public UIDelegate.Dele<ulong, int> OnValueChanged;

    private static HPManager _Instance;

	//属性	
	//方法
    public static HPManager Instance { get { if (_Instance == null) { _Instance = new HPManager(); } return _Instance; } }

    public void CreateHP(ulong id, int maxValue, HPStyleEnum hpStyle, string name, string title)
    {
        HPData data = null;
        // An existing entry keeps its current value, position and hide flag; only the four given
        // fields change.
        if (GetItem(id, ref data))
        {
            data.SetHPStyle(hpStyle);
            data.SetMaxValue(maxValue);
            data.SetName(name);
            data.SetTitle(title);
        }
        else
        {
            data = new HPData();
            data.Init(id);
            data.SetHPStyle(hpStyle);
            data.SetMaxValue(maxValue);
            data.SetName(name);
            data.SetTitle(title);
            Add(data);
        }        
    }

    /// <summary>
    /// 对数据的管理
    /// </summary>
    /// <param name="id">配表ID</param>
    /// <param name="type">类型</param>
    public void CreateHP(ulong id, HPStyleEnum type)
    {
        //创建数据
        CreateHP (id);
        //desc：设置血条样式
        SetHPStyle(id, type);
    }

    public void CreateHP(ulong id)
    {
        HPData data = null;
        // An existing ID returns untouched, so this never resets a bar's style or values.
        if (GetItem(id, ref data))
            return;
        data = new HPData();
        data.Init(id);
        Add (data);
    }

    /// <summary>
    /// desc：根据id隐藏血条
    /// </summary>
    /// <param name="id"></param>
    public void HideHP (ulong id, bool hideHP)
    {
        HPData data = null;

        if (GetItem(id, ref data))
        {
            data.HideHP(hideHP);
        }
    }

    /// <summary>
    /// 设置血条样式
    /// </summary>
    /// <param name="id"></param>
    /// <param name="hpStyle"></param>
    public void SetHPStyle(ulong id, HPStyleEnum hpStyle)
    {
        HPData data = null;

        if( GetItem(id, ref data) )
        {
            data.SetHPStyle(hpStyle);
        }
    }

    /// <summary>
    /// 设置名字
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    public void SetName(ulong id, string name)
    {
        HPData data = null;

        if( GetItem(id, ref data) )
        {
            data.SetName (name);
        }
    }

    /// <summary>
    /// 固定头衔信息的设置，例如：婚戒，帮会，队伍等
    /// </summary>
    /// <param name="id"></param>
    /// <param name="title"></param>
    public void SetTitle(ulong id, string title)
    {
        HPData data = null;

        if (GetItem(id, ref data))
        {
            data.SetTitle(title);
        }
    }

    /// <summary>
    /// 此函数 设置和SetValue仅仅是用于测试
    /// </summary>
    /// <param name="id"></param>
    /// <param name="maxValue"></param>
    public void SetMaxValue(ulong id, int maxValue)
    {
        HPData data = null;
        
        if (GetItem(id, ref data))
        {
            data.SetMaxValue(maxValue);
        }
        else
        {
            // Unknown IDs get a full bar: SetMaxValue(7, 500) on an absent ID stores max 500 and
            // current 500. SetValue runs before Add attaches the relay, so no change event fires
            // for this first value.
            data = new HPData();
            data.Init(id);
            data.SetMaxValue(maxValue);
            data.SetValue(maxValue);
            Add(data);
        }
    }

    /// <summary>
    /// 设置血条的位置
    /// </summary>
    public void SetPosition(ulong id, Vector3 wordPos)
    {
        HPData data = null;

        if (GetItem(id, ref data))
        {
            data.SetPosition(wordPos);
        }
    }

    public void SetValue(ulong id, int value)
    {
        HPData data = null;

        if( GetItem(id, ref data) )
        {
            data.SetValue(value);
        }
    }

    public void Add(HPData data)
    {
        if (Has(data))
        {
            return;
        }

        // Plain assignment replaces any handler the data already had with this manager's relay.
        data.OnValueChanged = _OnValueChanged;


        PushBack(data);
    }

    public void Remove(ulong id)
    {
        // The probe carries only the ID; GetItem matches it against stored entries through the
        // ID-based ==.
        HPData data = new HPData();
        data.Init(id);

        ViDoubleLinkNode3<HPData> Node = new ViDoubleLinkNode3<HPData>(data);
        if (GetItem(data, ref Node))
        {
            // Node is now the stored list node found by GetItem, so Remove unlinks the real entry
            // and not the probe.
            Remove(Node);
        }
    }

    /// <summary>
    /// Returns the first entry with the ID; resultData is left as passed in when none matches.
    /// </summary>
    public bool GetItem( ulong id, ref HPData resultData)
    {
        ViDoubleLinkNode3<HPData> Node = GetHead();
        while (!IsEnd(Node))
        {
            if (Node.Data.ID == id)
            {
                resultData = Node.Data;
                return true;
            }
            Next(ref Node);
        }
        return false;
    }

    public bool GetItem(HPData data, ref HPData resultData)
    {
        ViDoubleLinkNode3<HPData> Node = GetHead();
        while (!IsEnd(Node))
        {
            if (Node.Data == data)
            {
                resultData = Node.Data;
                return true;
            }
            Next(ref Node);
        }
        return false;
    }

    public bool GetItem(HPData data, ref ViDoubleLinkNode3<HPData> resultData)
    {
        ViDoubleLinkNode3<HPData> Node = GetHead();
        while (!IsEnd(Node))
        {
            if (Node.Data == data)
            {
                // This overload yields the node itself, which Remove needs in order to unlink it.
                resultData = Node;
                return true;
            }
            Next(ref Node);
        }
        return false;
    }

    void _OnValueChanged(ulong id, int value)
    {
        // With no subscriber, changes are dropped without error.
        if (OnValueChanged != null)
        {
            OnValueChanged.Invoke(id, value);
        }
    }
}
