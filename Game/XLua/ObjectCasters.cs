/*
 * Delegates that check or cast the value at index idx of L.
 */
using System;

namespace XLua
{
    public delegate bool ObjectCheck(IntPtr L, int idx);

    public delegate object ObjectCast(IntPtr L, int idx, object target);
}
