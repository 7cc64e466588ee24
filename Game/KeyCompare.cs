using System.Collections.Generic;

/// <summary>
/// Equality comparers for the integer keys of the battle dictionaries: they compare the values
/// directly, so a lookup boxes nothing.
/// </summary>
public class IntCompare : IEqualityComparer<int>
{
    public bool Equals(int x, int y) { return x == y; }
    public int GetHashCode(int obj) { return obj; }
}

public class UIntCompare : IEqualityComparer<uint>
{
    public bool Equals(uint x, uint y) { return x == y; }
    public int GetHashCode(uint obj) { return (int)obj; }
}

public class ULongCompare : IEqualityComparer<ulong>
{
    public bool Equals(ulong x, ulong y) { return x == y; }
    public int GetHashCode(ulong obj) { return (int)obj ^ (int)(obj >> 32); }
}
