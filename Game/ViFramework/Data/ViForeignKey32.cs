/// <summary>
/// 指向另一张数据表的一行的外键
/// </summary>
public class ViForeignKey32<T> where T : ViSealedData, new()
{
    /// <summary>
    /// Row ID in the target ViSealedDB&lt;T&gt; table. It is 0 when the reader created the key for
    /// a missing column.
    /// </summary>
    public int Value;

    //指向的行，找不到时为表的默认行
    public T Data { get { return ViSealedDB<T>.Data(Value); } }
    //指向的行是否存在
    public bool Verify { get { return ViSealedDB<T>.HasData(Value); } }

    public override string ToString() { return Value.ToString(); }

    public static explicit operator int(ViForeignKey32<T> key) { return key.Value; }
    public static explicit operator uint(ViForeignKey32<T> key) { return (uint)key.Value; }
    //指向的行，同Data
    public static explicit operator T(ViForeignKey32<T> key) { return key.Data; }
}

/// <summary>
/// 32位枚举值
/// </summary>
public class ViEnum32<T> where T : struct
{
    public ViEnum32() { }
    /// <summary>
    /// The value is stored as int whatever the enum's underlying type; T only tags the field.
    /// </summary>
    public ViEnum32(int value) { Value = value; }

    public int Value;

    public static implicit operator int(ViEnum32<T> data) { return data.Value; }
}

/// <summary>
/// 32位掩码值
/// </summary>
public class ViMask32<T> where T : struct
{
    public uint Value;
}

public static class ViMask32
{
    //第idx位的掩码: 按位号的类型给出 (int 位号给 int 掩码, 如物理层掩码)
    public static uint Mask(uint idx) { return 1u << (int)idx; }
    /// <summary>
    /// Mask(3) gives 8. C# reduces the shift count modulo 32 here and modulo 64 in ViMask64.
    /// </summary>
    public static int Mask(int idx) { return 1 << idx; }
}

public static class ViMask64
{
    public static ulong Mask(uint idx) { return 1ul << (int)idx; }
    public static ulong Mask(int idx) { return 1ul << idx; }
}
