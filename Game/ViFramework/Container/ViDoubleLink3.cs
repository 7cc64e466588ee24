/*
 * Implements a value-holding circular doubly linked list. PushBack wraps each value in a new node
 * placed just before a sentinel root, so the head is _root._next and the tail is _root._pre.
 * Callers walk it by hand with GetHead, the static Next/Pre and IsEnd, or with foreach. Remove and
 * Clear unlink nodes and keep _count in step with PushBack, which raises it by one.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 双向列表节点
/// </summary>
public class ViDoubleLinkNode3<T>
{
    public ViDoubleLinkNode3() {}
    public ViDoubleLinkNode3(T data)
    {
        Data = data;
    }

    /// <summary>
    /// 值
    /// </summary>
    public T Data;

    /// <summary>
    /// Unlinking alone leaves the owner's _count unchanged; Remove and Clear call this and adjust
    /// the count themselves.
    /// </summary>
    internal void _Detach()
    {
        if (_pre != null)
        {
            _pre._next = _next;
            _next._pre = _pre;
            _pre = null;
            _next = null;
        }
    }

    internal ViDoubleLinkNode3<T> _pre;
    internal ViDoubleLinkNode3<T> _next;
}

/// <summary>
/// 双向链表。_root为哨兵，空表时指向自己；遍历时IsEnd判断是否回到哨兵
/// </summary>
public class ViDoubleLink3<T> : IEnumerable<T>
{
    public ViDoubleLink3()
    {
        _Link(_root, _root);
    }

    /// <summary>
    /// 移动到下一个Iterator
    /// </summary>
    public static void Next(ref ViDoubleLinkNode3<T> node) { node = node._next; }
    /// <summary>
    /// 移动到前一个Iterator
    /// </summary>
    public static void Pre(ref ViDoubleLinkNode3<T> node) { node = node._pre; }

    public bool IsEmpty() { return _root._next == _root; }
    /// <summary>
    /// Nodes carry no list reference, so manual walks step with the static Next/Pre and stop when
    /// stepping past the tail lands on the sentinel.
    /// </summary>
    public bool IsEnd(ViDoubleLinkNode3<T> node) { return node == _root; }
    public ViDoubleLinkNode3<T> GetHead() { return _root._next; }
    public ViDoubleLinkNode3<T> GetTail() { return _root._pre; }
    public uint Count { get { return _count; } }

    /// <summary>
    /// 在表尾增加一个值
    /// </summary>
    public void PushBack(T value)
    {
        var node = new ViDoubleLinkNode3<T>(value);
        var pre = _root._pre;
        _Link(pre, node);
        _Link(node, _root);
        ++_count;
    }

    /// <summary>
    /// 表中是否有与value相等(Equals)的值
    /// </summary>
    public bool Has(T value)
    {
        for (var iter = _root._next; iter != _root; iter = iter._next)
        {
            // The static object.Equals handles null on either side, so Has(null) finds a null
            // entry.
            if (Equals(iter.Data, value)) return true;
        }
        return false;
    }

    /// <summary>
    /// 删除指定节点，节点必须在本链表中
    /// </summary>
    public void Remove(ViDoubleLinkNode3<T> node)
    {
        // A node that is already unlinked, or the sentinel itself, is ignored, so removing twice
        // does not lower _count twice.
        if (node._pre == null || node == _root) return;
        node._Detach();
        --_count;
    }

    /// <summary>
    /// 设定列表内所有值为value
    /// </summary>
    public void SetValue(T value)
    {
        for (var iter = _root._next; iter != _root; iter = iter._next)
            iter.Data = value;
    }

    /// <summary>
    /// 清空所有节点
    /// </summary>
    public void Clear()
    {
        while (_root._next != _root)
            _root._next._Detach();
        // The count is reset once at the end instead of per node.
        _count = 0;
    }

    public IEnumerator<T> GetEnumerator()
    {
        var iter = _root._next;
        while (iter != _root)
        {
            // 先取下一个，当前节点在遍历中被删除也能继续
            var next = iter._next;
            yield return iter.Data;
            iter = next;
        }
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    private static void _Link(ViDoubleLinkNode3<T> pre, ViDoubleLinkNode3<T> next)
    {
        pre._next = next;
        next._pre = pre;
    }

    private uint _count = 0;
    private ViDoubleLinkNode3<T> _root = new ViDoubleLinkNode3<T>();
}
