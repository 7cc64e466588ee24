/// <summary>
/// 一个参数的元组
/// </summary>
public class ViTuple<T0> : ViTupleInterface
{
    /// <summary>
    /// Boxes the value as object. Any index other than 0 gives null, so callers check Size first.
    /// </summary>
    public object Value(uint idx) { return idx == 0 ? (object)_value0 : null; }
    public uint Size { get { return 1; } }

    public T0 _value0;
}

/// <summary>
/// 两个参数的元组
/// </summary>
public class ViTuple<T0, T1> : ViTupleInterface
{
    /// <summary>
    /// Indexes 0 and 1 map to the two fields; anything else returns null.
    /// </summary>
    public object Value(uint idx)
    {
        switch (idx)
        {
            case 0: return _value0;
            case 1: return _value1;
            default: return null;
        }
    }
    public uint Size { get { return 2; } }

    public T0 _value0;
    public T1 _value1;
}
