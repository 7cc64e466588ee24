/// <summary>
/// 池的双向列表节点。
/// </summary>
public class ViSealedPoolDoubleLinkNode3<T> : ViSealedPooledObjectInterface {
  /// <summary>
  /// 值
  /// </summary>
  public T Data;
  
  /// <summary>
  /// 前一个
  /// </summary>
  internal ViSealedPoolDoubleLinkNode3<T>    _pre;
  /// <summary>
  /// 下一个
  /// </summary>
  internal ViSealedPoolDoubleLinkNode3<T>    _next;
  
  /// <summary>
  /// 解除链接
  /// </summary>
  internal void _Detach()
  {
    // In the ring every linked node has two non-null neighbours, so checking _pre is enough; both
    // links are nulled after unlinking, so a second call does nothing.
    if (_pre != null) {
      _pre._next = _next;
      _next._pre = _pre;
      _pre = null;
      _next = null;
    }
  }
  
  public static ViSealedPoolDoubleLinkNode3<T> CreateLinkNode() {
    return ViSealedObjectPool<ViSealedPoolDoubleLinkNode3<T>>.GetObject();
  }
  public static void DiscardLinkNode(ViSealedPoolDoubleLinkNode3<T> _node) {
    ViSealedObjectPool<ViSealedPoolDoubleLinkNode3<T>>.Discard( _node );
  }
  /// <summary>
  /// Unlinks the node and clears its value, so a node handed back while still in a list leaves that
  /// list consistent.
  /// </summary>
  public override void Reset() {
    _Detach();
    Data = default(T);
  }
  /// <summary>
  /// Only nulls the links without touching any neighbours, leaving a fresh node that is not in any
  /// ring.
  /// </summary>
  public override void InitObject() {
    _pre = null;
    _next = null;
    Data = default(T);
  }
}

/// <summary>
/// 池的双向链表。所有的操作不考虑有效性检查。操作非法对象有可能崩溃，请自行测试后使用。
/// </summary>
public class ViSealedPoolDoubleLink3<T> {
  public ViSealedPoolDoubleLink3() {
    // The list starts as a ring of one: _root linked to itself, meaning empty.
    _Init();
  }
  
  /// <summary>
  /// 移动到下一个Iterator。在遍历过程中如果中间元素如果被移除了，必须保证所有的节点的前进的节点必须是存在的。
  /// </summary>
  public static void Next(ref ViSealedPoolDoubleLinkNode3<T> node) {
    // Reaching _root means the walk has ended; test it with IsEnd, since _root holds no value of
    // its own.
    node = node._next;
  }
  
  /// <summary>
  /// 移动到前一个Iterator。在遍历过程中如果中间元素如果被移除了，必须保证所有的节点的前进的节点必须是存在的。
  /// </summary>
  public static void Pre(ref ViSealedPoolDoubleLinkNode3<T> node) {
    node = node._pre;
  }
  
  /// <summary>
  /// 在before节点后插入一个节点
  /// </summary>
  public void PushAfter(ViSealedPoolDoubleLinkNode3<T> before, T value) {
    // The node comes from the shared pool, not from new, and is spliced in after the count is
    // raised.
    ViSealedPoolDoubleLinkNode3<T> node = ViSealedPoolDoubleLink3<T>.CreateLinkNode();
    node.Data = value;
    _count++;
    _PushAfter( before, node );
  }
  
  /// <summary>
  /// 在after节点前插入一个节点
  /// </summary>
  public void PushBefore(ViSealedPoolDoubleLinkNode3<T> after, T value) {
    ViSealedPoolDoubleLinkNode3<T> node = ViSealedPoolDoubleLink3<T>.CreateLinkNode();
    node.Data = value;
    _count++;
    _PushBefore( after, node );
  }
  
  /// <summary>
  /// 是否为空
  /// </summary>
  public bool IsEmpty() {
    // _root is a sentinel that is not taken from the pool; the list is empty exactly when the
    // sentinel points back to itself.
    return _root._next == _root;
  }
  
  /// <summary>
  /// 是否不为空
  /// </summary>
  public bool IsNotEmpty() {
    return _root._next != _root;
  }
  
  /// <summary>
  /// 判断当前的Iterator，是否已经到达最后位置，如果到达返回true
  /// </summary>
  public bool IsEnd(ViSealedPoolDoubleLinkNode3<T> node) {
    return node == _root;
  }
  
  /// <summary>
  /// 获取一个有效的头。如果没有，将返回结尾标志
  /// </summary>
  public ViSealedPoolDoubleLinkNode3<T> GetHead() {
    // On an empty list this is _root itself, so IsEnd on the result is true at once.
    return _root._next;
  }
  
  /// <summary>
  /// 获取一个有效的尾。如果没有，将返回结尾标志
  /// </summary>
  public ViSealedPoolDoubleLinkNode3<T> GetTail() {
    return _root._pre;
  }
  
  /// <summary>
  /// 在表尾增加一个值
  /// </summary>
  public void PushBack(T value) {
    var node = ViSealedPoolDoubleLink3<T>.CreateLinkNode();
    node.Data = value;
    _count++;
    // Inserting before the sentinel makes the node the new tail; after PushBack(1) then
    // PushBack(3), _root._next is 1, 1._next is 3, and 3._next is _root.
    _PushBefore( _root, node );
  }
  
  /// <summary>
  /// 在表头增加一个值
  /// </summary>
  public void PushFront(T value) {
    var node = ViSealedPoolDoubleLink3<T>.CreateLinkNode();
    node.Data = value;
    _count++;
    _PushAfter( _root, node );
  }
  
  /// <summary>
  /// 获取表头的值，如果库为空返回默认值
  /// </summary>
  public T GetFront(T defaultValue = default(T)) {
    if ( IsEmpty() )
      return defaultValue;
    // The emptiness test comes first because otherwise _root's own Data would be returned.
    return _root._next.Data;
  }
  
  /// <summary>
  /// 获取表尾的值，如果库为空则返回默认值
  /// </summary>
  public T GetBack(T defaultValue) {
    if ( IsEmpty() )
      return defaultValue;
    return _root._pre.Data;
  }
  
  /// <summary>
  /// 删除表头的一个节点
  /// </summary>
  public void PopFront() {
    if (!IsEmpty()) {
      _count--;
      var node = _root._next;
      // The node is unlinked before it goes back to the pool, so the ring is already closed around
      // it when it is handed over.
      node._Detach();
      ViSealedPoolDoubleLink3<T>.DiscardLinkNode( node );
    }
  }
  
  /// <summary>
  /// 删除表尾的一个节点
  /// </summary>
  public void PopBack() {
    if (!IsEmpty()) {
      _count--;
      var node = _root._pre;
      node._Detach();
      ViSealedPoolDoubleLink3<T>.DiscardLinkNode( node );
    }
  }
  
  /// <summary>
  /// 删除指定节点
  /// </summary>
  public void Remove(ViSealedPoolDoubleLinkNode3<T> node) {
    // Works on whatever node is passed, with no lookup, and lowers the count by one.
    node._Detach();
    _count--;
    ViSealedPoolDoubleLink3<T>.DiscardLinkNode( node );
  }
  
  /// <summary>
  /// 设定列表内所有值为value
  /// </summary>
  public void SetValue(T value) {
    var iter = _root._next;
    // Stops on reaching the sentinel, so _root's Data is never written.
    for ( ; iter != _root; iter = iter._next )
      iter.Data = value;
  }
  
  /// <summary>
  /// 清空所有节点
  /// </summary>
  public void Clear() {
    {
      var iter = _root._next;
      ViSealedPoolDoubleLinkNode3<T> next;
      for ( ; iter != _root; iter = next )
      {
        // next is read before the node goes back to the pool, so the walk does not rely on that
        // node's links afterwards.
        next = iter._next;
        ViSealedPoolDoubleLink3<T>.DiscardLinkNode( iter );
      }
    }
    // Relinking the sentinel to itself drops every node from the ring at once and sets the count
    // to zero.
    _Init();
  }
  
  /// <summary>
  /// 获取除头尾标志节点外的所有节点的数量
  /// </summary>
  public uint Count {
    get { return _count; }
  }
  
  /// <summary>
  /// 通过一个Iterator获取指定的值
  /// </summary>
  public T this[ ViSealedPoolDoubleLinkNode3<T> iter ] {
    // Reads or writes the given node's Data directly; the list itself is not consulted.
    get { return iter.Data; }
    set { iter.Data = value; }
  }
  
  private static void _PushAfter(ViSealedPoolDoubleLinkNode3<T> before, ViSealedPoolDoubleLinkNode3<T> node) {
    var next = before._next;
    // before._next is saved first, because linking before to node overwrites it.
    _Link( before, node );
    _Link( node, next );
  }
  private static void _PushBefore(ViSealedPoolDoubleLinkNode3<T> after, ViSealedPoolDoubleLinkNode3<T> node) {
    var pre = after._pre;
    _Link( pre, node );
    _Link( node, after );
  }

  /// <summary>
  /// Moves the whole of another list in after before by relinking only its first and last nodes;
  /// that list is then reset to empty, which also zeroes its count.
  /// </summary>
  private static void _PushAfter(ViSealedPoolDoubleLinkNode3<T> before, ViSealedPoolDoubleLink3<T> list)
  {
    if ( list.IsEmpty() )return;
    
    var headNode = list._root._next;
    var tailNode = list._root._pre;
    
    var beforeNext = before._next;
    
    _Link( before, headNode );
    _Link( tailNode, beforeNext );
    
    list._Init();
  }

  private static void _PushBefore(ViSealedPoolDoubleLinkNode3<T> after, ViSealedPoolDoubleLink3<T> list)
  {
    if ( list.IsEmpty() )return;
    
    var headNode = list._root._next;
    var tailNode = list._root._pre;
    
    var afterPre = after._pre;
    
    _Link( afterPre, headNode );
    _Link( tailNode, after );
    
    list._Init();
  }

  /// <summary>
  /// Sets both directions of one edge, so each splice above is a short series of _Link calls.
  /// </summary>
  private static void _Link(ViSealedPoolDoubleLinkNode3<T> pre, ViSealedPoolDoubleLinkNode3<T> next) {
    pre._next = next;
    next._pre = pre;
  }

  private void _Init() {
    _Link( _root, _root );
    _count = 0;
  }
  
  private bool _IsChild(ViSealedPoolDoubleLinkNode3<T> node) {
    // Linear scan from head to sentinel; it returns false both for nodes in other lists and for
    // _root itself.
    var iter = _root._next;
    for ( ; iter != _root; iter = iter._next )
      if ( node == iter )
        return true;
    return false;
  }
  
  public static ViSealedPoolDoubleLinkNode3<T> CreateLinkNode() {
    return ViSealedObjectPool<ViSealedPoolDoubleLinkNode3<T>>.GetObject();
  }
  public static void DiscardLinkNode(ViSealedPoolDoubleLinkNode3<T> _node) {
    ViSealedObjectPool<ViSealedPoolDoubleLinkNode3<T>>.Discard( _node );
  }
  
  private uint _count = 0;
  private ViSealedPoolDoubleLinkNode3<T> _root = new ViSealedPoolDoubleLinkNode3<T>();
}
