/// <summary>
/// 引用节点，每个节点必须引用一个。当自己从队列中移除添了，会自动解除引用
/// </summary>
public class ViRefNode2<T> {
  public ViRefNode2() {}
  public ViRefNode2(T data) {
    Data = data;
  }
  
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
  public bool IsAttach(ViRefList2<T> list) {
    // A null list matches every detached node.
    return list == _list;
  }
  
  /// <summary>
  /// 解除链接
  /// </summary>
  public void Detach()
  {
    if (_list != null)
    {
      // The list unlinks the node before _list is cleared, so a second Detach call does nothing.
      _list._Detach( this );
      _list = null;
    }
  }
  
  public T Data;
  
  /// <summary>
  /// 前一个
  /// </summary>
  internal ViRefNode2<T>    _pre;
  /// <summary>
  /// 下一个
  /// </summary>
  internal ViRefNode2<T>    _next;
  /// <summary>
  /// 所在的队列
  /// </summary>
  internal ViRefList2<T>    _list;
}
