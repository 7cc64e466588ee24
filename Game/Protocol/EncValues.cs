/*
 * Wraps each primitive numeric type in a struct that stores the value unchanged in one private
 * field and converts implicitly in both directions, so callers assign and read plain numbers
 * without casts. Equality, hashing and text all forward to the wrapped primitive, so two wrappers
 * are equal exactly when their values are, and a wrapper hashes like its value. The structs are
 * independent of one another, share no state and need no order of calls. A default instance of any
 * of them holds zero.
 */
using System;

/// <summary>
/// Value types that the protocol structs and serializers use for numbers kept in memory. Each holds
/// its value and converts to and from the plain type both ways, so the wire form is the plain one.
/// </summary>
public struct EncInt8 : IEquatable<EncInt8>
{
    /// <summary>
    /// Only the constructor writes this field, so default(EncInt8) and an unassigned array slot
    /// both hold 0, as a plain sbyte would.
    /// </summary>
    private sbyte m_Value;

    public EncInt8(sbyte value) { m_Value = value; }

    /// <summary>
    /// Both conversions are implicit and lossless because the wrapped and plain types match:
    /// storing (sbyte)-5 and reading it back gives -5, so a wrapper can stand wherever code expects
    /// the plain number.
    /// </summary>
    public static implicit operator sbyte(EncInt8 value) { return value.m_Value; }
    public static implicit operator EncInt8(sbyte value) { return new EncInt8(value); }

    public bool Equals(EncInt8 other) { return m_Value.Equals(other.m_Value); }
    /// <summary>
    /// A boxed plain sbyte or null fails the type test and gives false, so comparing through object
    /// only matches another boxed EncInt8, never the raw number.
    /// </summary>
    public override bool Equals(object obj) { return obj is EncInt8 && Equals((EncInt8)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncUInt8 : IEquatable<EncUInt8>
{
    private byte m_Value;

    public EncUInt8(byte value) { m_Value = value; }

    /// <summary>
    /// Every struct below repeats the same pattern with a different wrapped type, so range and
    /// overflow follow that plain type; here the range is 0 to 255.
    /// </summary>
    public static implicit operator byte(EncUInt8 value) { return value.m_Value; }
    public static implicit operator EncUInt8(byte value) { return new EncUInt8(value); }

    public bool Equals(EncUInt8 other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncUInt8 && Equals((EncUInt8)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncInt16 : IEquatable<EncInt16>
{
    private short m_Value;

    public EncInt16(short value) { m_Value = value; }

    public static implicit operator short(EncInt16 value) { return value.m_Value; }
    public static implicit operator EncInt16(short value) { return new EncInt16(value); }

    public bool Equals(EncInt16 other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncInt16 && Equals((EncInt16)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncUInt16 : IEquatable<EncUInt16>
{
    private ushort m_Value;

    public EncUInt16(ushort value) { m_Value = value; }

    public static implicit operator ushort(EncUInt16 value) { return value.m_Value; }
    public static implicit operator EncUInt16(ushort value) { return new EncUInt16(value); }

    public bool Equals(EncUInt16 other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncUInt16 && Equals((EncUInt16)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncInt32 : IEquatable<EncInt32>
{
    private int m_Value;

    public EncInt32(int value) { m_Value = value; }

    public static implicit operator int(EncInt32 value) { return value.m_Value; }
    public static implicit operator EncInt32(int value) { return new EncInt32(value); }

    /// <summary>
    /// Equality and hashing both forward to int, so two wrappers built from 7 are equal and hash
    /// alike, which keeps them usable as dictionary keys.
    /// </summary>
    public bool Equals(EncInt32 other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncInt32 && Equals((EncInt32)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncUInt32 : IEquatable<EncUInt32>
{
    private uint m_Value;

    public EncUInt32(uint value) { m_Value = value; }

    public static implicit operator uint(EncUInt32 value) { return value.m_Value; }
    public static implicit operator EncUInt32(uint value) { return new EncUInt32(value); }

    public bool Equals(EncUInt32 other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncUInt32 && Equals((EncUInt32)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncInt64 : IEquatable<EncInt64>
{
    private long m_Value;

    public EncInt64(long value) { m_Value = value; }

    public static implicit operator long(EncInt64 value) { return value.m_Value; }
    public static implicit operator EncInt64(long value) { return new EncInt64(value); }

    public bool Equals(EncInt64 other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncInt64 && Equals((EncInt64)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncUInt64 : IEquatable<EncUInt64>
{
    private ulong m_Value;

    public EncUInt64(ulong value) { m_Value = value; }

    /// <summary>
    /// The full ulong range passes through unchanged, including values above long.MaxValue, because
    /// no signed type is involved in either direction.
    /// </summary>
    public static implicit operator ulong(EncUInt64 value) { return value.m_Value; }
    public static implicit operator EncUInt64(ulong value) { return new EncUInt64(value); }

    public bool Equals(EncUInt64 other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncUInt64 && Equals((EncUInt64)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncFloat : IEquatable<EncFloat>
{
    private float m_Value;

    public EncFloat(float value) { m_Value = value; }

    public static implicit operator float(EncFloat value) { return value.m_Value; }
    public static implicit operator EncFloat(float value) { return new EncFloat(value); }

    /// <summary>
    /// float.Equals counts NaN as equal to NaN, unlike the == operator, so a wrapper holding NaN
    /// still equals itself and can be found again as a key.
    /// </summary>
    public bool Equals(EncFloat other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncFloat && Equals((EncFloat)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    /// <summary>
    /// float.ToString uses the current culture, so the text of 1.5 may come out as "1,5" on some
    /// machines; parse it back with the same culture.
    /// </summary>
    public override string ToString() { return m_Value.ToString(); }
}

public struct EncDouble : IEquatable<EncDouble>
{
    private double m_Value;

    public EncDouble(double value) { m_Value = value; }

    public static implicit operator double(EncDouble value) { return value.m_Value; }
    public static implicit operator EncDouble(double value) { return new EncDouble(value); }

    /// <summary>
    /// As with EncFloat, double.Equals treats NaN as equal to NaN, so equality here can differ from
    /// comparing the converted values with ==.
    /// </summary>
    public bool Equals(EncDouble other) { return m_Value.Equals(other.m_Value); }
    public override bool Equals(object obj) { return obj is EncDouble && Equals((EncDouble)obj); }
    public override int GetHashCode() { return m_Value.GetHashCode(); }
    public override string ToString() { return m_Value.ToString(); }
}
