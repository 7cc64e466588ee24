/*
 * Holds one unit's health-bar state: a ulong ID, maximum and current value (both starting at 100),
 * bar style, name, title, world position and a hide flag. Each setter only stores its value.
 * SetValue alone also calls OnValueChanged with the ID and the new value when a handler is
 * attached, which is how HPManager learns of changes. Instances compare equal by ID. HPBuffData
 * adds its own buff maximum and current values, both 100, with no setters.
 */
using UnityEngine;

/// <summary>
/// 血条显示所需的所有数据
/// </summary>
public class HPData
{
    public UIDelegate.Dele<ulong, int> OnValueChanged;

	//字段
    private ulong _id;
	private bool _hideHP;         //是否显示血条
	private HPStyleEnum _hpStyle;//血条样式
    private int _maxValue = 100;
    private int _currValue = 100;
    private string _name = string.Empty;//名字
    private string _title = string.Empty; //头衔
    private Vector3 _pos = Vector3.zero;


    //属性
	public ulong ID { get { return _id; } }
	public int MaxValue { get { return _maxValue; } }
	public int CurrValue { get { return _currValue; } }
    public HPStyleEnum HPStyle { get { return _hpStyle; } }
	public string Name { get { return _name; } }
	public string Title { get { return _title; } }
    public Vector3 Pos { get { return _pos; } }
	public bool IsHide { get { return _hideHP; } }


	//方法
    public void SetName(string name)
    {
        _name = name;
    }

    public void SetTitle(string title)
    {
        _title = title;
    }

    public void SetMaxValue(int maxValue)
    {
        _maxValue = maxValue;
    }
    
    /// <summary>
    /// 设置血条的位置
    /// </summary>
    public void SetPosition(Vector3 pos)
    {
        _pos = pos;
    }

    public void SetValue (int value)
    {
        // The value is not clamped, so 150 against a maximum of 100, or a negative value, is
        // stored as given.
        _currValue = value;

        if (OnValueChanged != null)
        {
            OnValueChanged(_id, value);
        }
    }

    /// <summary>
    /// The ID set here is the key for equality and for every HPManager lookup.
    /// </summary>
    public void Init(ulong id)
    {
        _id = id;
    }

    public void SetHPStyle(HPStyleEnum hpStyle)
    {
        _hpStyle = hpStyle;
    }

    public void HideHP(bool hideHP)
    {
        _hideHP = hideHP;
    }

    public override bool Equals(object other)
    {
        if (!(other is HPData))
        {
            return false;
        }

        HPData data = (HPData)other;

        return (_id == data.ID);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Both sides are dereferenced, so comparing against null throws instead of returning false.
    /// </summary>
    public static bool operator == (HPData lhs, HPData rhs)
    {
        return lhs.ID == rhs.ID;
    }

    public static bool operator != (HPData lhs, HPData rhs)
    {
        return lhs.ID != rhs.ID;
    }
}

/// <summary>
/// 用于区分buff血条和NPC血条的继承类
/// </summary>
public class HPBuffData : HPData
{
    private int _buffMaxValue = 100;
    private int _buffCurrValue = 100;

    public int BuffMaxValue { get { return _buffMaxValue; } }
    public int BuffCurrValue { get { return _buffCurrValue; } }
    
}
