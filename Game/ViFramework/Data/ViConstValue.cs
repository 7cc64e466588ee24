
/// <summary>
/// 带名字的常量
/// </summary>
public class ViConstValue<T>
{
    public ViConstValue(string name, T value)
    {
        _name = name;
        Value = value;
    }

    /// <summary>
    /// Public and writable, so SetValue is only a convenience. The implicit conversion reads this
    /// field, letting an instance stand where a T is expected.
    /// </summary>
    public T Value;

    public void SetValue(T value) { Value = value; }

    //常量名，Desc是常量表里的说明
    public string Name { get { return _name; } }
    /// <summary>
    /// Not set by the constructor; it stays null unless assigned.
    /// </summary>
    public string Desc;

    public static implicit operator T(ViConstValue<T> data) { return data.Value; }

    private string _name;
}

/// <summary>
/// 框架常量
/// </summary>
public static class ViConstValueDefine
{
    /// <summary>
    /// Equal to 65535.
    /// </summary>
    public const ushort MAX_UINT16 = ushort.MaxValue;
    //本地保存的键
    public const string AccountSaveKey = "Account";
    public const string PasswordSaveKey = "Password";
    public const string ServerSaveKey = "Server";
    public const string ServerSaveName = "ServerName";
}
