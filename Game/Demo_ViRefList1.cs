/// <summary>
/// Reference-list node that records its two neighbours and the list that owns it; Detach asks that
/// list to unlink the node and then drops the owner, so IsAttach turns false afterwards. The demo
/// pushes three nodes, walks them with the list's own cursor, and clears the list.
/// </summary>
public class ViRefNode1<T> {
  public ViRefNode1() {}
  
  /// <summary>
  /// 是否已经挂载
  /// </summary>
  public bool IsAttach()
  {
    return _list != null;
  }
  
  /// <summary>
  /// 是否挂在指定的链表上
  /// </summary>
  public bool IsAttach(ViRefList1<T> list) {
    // Passing null returns true for a node that is not attached anywhere, since both sides are
    // then null.
    return list == _list;
  }
  
  /// <summary>
  /// 解除链接
  /// </summary>
  public void Detach()
  {
    if (_list != null)
    {
      _list._Detach( this );
      // The owner is cleared only after _Detach, because that call is made through _list.
      _list = null;
    }
  }
  
  /// <summary>
  /// 前一个
  /// </summary>
  internal ViRefNode1<T>    _pre;
  /// <summary>
  /// 下一个
  /// </summary>
  internal ViRefNode1<T>    _next;
  /// <summary>
  /// 所在的队列
  /// </summary>
  internal ViRefList1<T>    _list;
};

public class Demo_RefList1 {
  public static void Test() {
    var refList = new ViRefList1<int>();
    var node0 = new ViRefNode1<int>();
    var node1 = new ViRefNode1<int>();
    var node2 = new ViRefNode1<int>();
    
    refList.PushBack( node0 );
    refList.PushBack( node1 );
    refList.PushBack( node2 );

    refList.BeginIterator();
    while ( !refList.IsEnd() )
    {
      var flagNode = refList.CurrentNode;
      refList.Next();
    }
    
    refList.Clear();
  }
}
