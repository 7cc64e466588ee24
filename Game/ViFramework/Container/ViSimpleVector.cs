/*
 * Implements a list whose Resize grows by appending new T() items and shrinks by dropping from the
 * end: Resize(3) on two items keeps both and adds one. Get past Size returns default(T).
 */
using System.Collections.Generic;

/// <summary>
/// 简单数组。Resize后每个位置都有一个新建的元素，越界Get返回默认值
/// </summary>
public class ViSimpleVector<T> where T : new()
{
    public ViSimpleVector() {}

    public uint Size { get { return (uint)_list.Count; } }

    public void Resize(uint size)
    {
        while (_list.Count > size) _list.RemoveAt(_list.Count - 1);
        while (_list.Count < size) _list.Add(new T());
    }

    public T Get(uint idx)
    {
        if (idx >= _list.Count) return default(T);
        return _list[(int)idx];
    }

    public void Clear() { _list.Clear(); }

    private List<T> _list = new List<T>();
}
