using System;
using System.Collections.Generic;

/// <summary>
/// Equality of entity IDs for the dictionaries keyed by UInt64.
/// </summary>
public class UInt64Compare : IEqualityComparer<UInt64>
{
    public bool Equals(UInt64 x, UInt64 y)
    {
        return x == y;
    }

    public int GetHashCode(UInt64 obj)
    {
        return obj.GetHashCode();
    }
}
