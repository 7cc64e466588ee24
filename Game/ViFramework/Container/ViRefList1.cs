/// <summary>
/// 引用节点的链表。节点自己知道所在的链表，节点Detach时自动从链表中移除。
/// 自带一个遍历游标，遍历中移除游标所在的节点时游标会先前进
/// </summary>
public class ViRefList1<T>
{
    public ViRefList1()
    {
        // The sentinel starts as a self-loop with the cursor parked on it, so IsEnd is true until
        // BeginIterator.
        _root._pre = _root;
        _root._next = _root;
        _iter = _root;
    }

    public bool IsEmpty() { return _root._next == _root; }
    public bool IsNotEmpty() { return _root._next != _root; }

    /// <summary>
    /// 在表尾加入节点，节点先从原来的链表中解除
    /// </summary>
    public void PushBack(ViRefNode1<T> node)
    {
        node.Detach();
        var pre = _root._pre;
        pre._next = node;
        node._pre = pre;
        node._next = _root;
        _root._pre = node;
        // Records the owner so the node can later be removed from this list.
        node._list = this;
    }

    //遍历
    public void BeginIterator() { _iter = _root._next; }
    public bool IsEnd() { return _iter == _root; }
    public void Next() { _iter = _iter._next; }
    public ViRefNode1<T> CurrentNode { get { return _iter; } }

    /// <summary>
    /// 解除所有节点
    /// </summary>
    public void Clear()
    {
        while (_root._next != _root)
        {
            _root._next.Detach();
        }
    }

    internal void _Detach(ViRefNode1<T> node)
    {
        // If the cursor sits on the removed node, it steps to the node's successor first. A walk
        // that already called Next is unaffected, and one that did not still moves on.
        if (_iter == node)
        {
            _iter = node._next;
        }
        node._pre._next = node._next;
        node._next._pre = node._pre;
        node._pre = null;
        node._next = null;
    }

    private ViRefNode1<T> _root = new ViRefNode1<T>();
    private ViRefNode1<T> _iter;
}
