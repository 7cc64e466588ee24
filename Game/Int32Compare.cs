/*
 * Equality comparer for int keys that compares by value and uses the value itself as the hash
 * code.
 */
using System.Collections.Generic;

/// <summary>
/// Int32键的比较器, 避免Dictionary对int键的默认比较器装箱.
/// </summary>
public class Int32Compare : IEqualityComparer<int>
{
    public bool Equals(int x, int y)
    {
        return x == y;
    }

    public int GetHashCode(int obj)
    {
        return obj;
    }
}
