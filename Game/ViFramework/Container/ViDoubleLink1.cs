/// <summary>
/// 侵入式双向链表节点。对象自身就是节点，一个对象同时只能在一个链表里
/// </summary>
public class ViDoubleLinkNode1<T>
{
    public ViDoubleLinkNode1() {}

    /// <summary>
    /// 是否已经挂载
    /// </summary>
    public bool IsAttach()
    {
        // An unlinked node has _pre null, which is the only test used for membership.
        return _pre != null;
    }

    /// <summary>
    /// 解除链接
    /// </summary>
    public void Detach()
    {
        // Unlinking needs no list reference because the neighbours are reached through the node. A
        // node that is not attached is left alone.
        if (_pre != null)
        {
            _pre._next = _next;
            _next._pre = _pre;
            _pre = null;
            _next = null;
        }
    }

    internal ViDoubleLinkNode1<T> _pre;
    internal ViDoubleLinkNode1<T> _next;
}

/// <summary>
/// 侵入式双向链表。_root为哨兵节点，空表时指向自己
/// </summary>
public class ViDoubleLink1<T> where T : ViDoubleLinkNode1<T>
{
    public ViDoubleLink1()
    {
        _Init();
    }

    public bool IsEmpty() { return _root._next == _root; }
    public bool IsNotEmpty() { return _root._next != _root; }
    public bool IsEnd(ViDoubleLinkNode1<T> node) { return node == _root; }

    /// <summary>
    /// 获取头，如果为空返回结尾标志
    /// </summary>
    public ViDoubleLinkNode1<T> GetHead() { return _root._next; }

    /// <summary>
    /// 在表尾增加一个节点，节点先从原来的链表中解除
    /// </summary>
    public void PushBack(T node)
    {
        // Detaching first means a node already in this or another list is moved instead of being
        // linked twice, which would corrupt both rings.
        node.Detach();
        // Inserting between the old tail (_root._pre) and the sentinel appends the node. On an
        // empty list both are _root, so the node ends up between the root and itself.
        _Link(_root._pre, node);
        _Link(node, _root);
    }

    /// <summary>
    /// 把list的所有节点接到表尾，list变为空
    /// </summary>
    public void PushBack(ViDoubleLink1<T> list)
    {
        // The early return is needed because an empty list's root points at itself, and splicing
        // it would link the other sentinel into this ring.
        if (list.IsEmpty()) return;
        var head = list._root._next;
        var tail = list._root._pre;
        _Link(_root._pre, head);
        _Link(tail, _root);
        // The donor's sentinel is reset to the self-loop; its former head and tail now belong to
        // this list.
        list._Init();
    }

    /// <summary>
    /// 解除所有节点
    /// </summary>
    public void Clear()
    {
        while (IsNotEmpty())
        {
            // Each pass detaches the head until the sentinel points at itself again.
            _root._next.Detach();
        }
    }

    private static void _Link(ViDoubleLinkNode1<T> pre, ViDoubleLinkNode1<T> next)
    {
        pre._next = next;
        next._pre = pre;
    }

    private void _Init()
    {
        _Link(_root, _root);
    }

    private ViDoubleLinkNode1<T> _root = new ViDoubleLinkNode1<T>();
}
