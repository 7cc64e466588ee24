using System.Collections.Generic;

public class ViPriorityNode<T> {
  public ViPriorityNode(int weight, T value) {
    Weight = weight;
    Value = value;
  }
  
  public T Value;
  public int Weight;
};

/// <summary>
/// 优先值。保存了一个优先同名值。
/// </summary>
public class ViPriorityValue<T> {
  public ViPriorityValue() {}
  
  /// <summary>
  /// 获取优先值
  /// </summary>
  public static implicit operator T( ViPriorityValue<T> data ) {
    // An empty value has a null TopNode, so converting it throws.
    return data.TopNode.Value;
  }
  
  /// <summary>
  /// 获取优先的节点
  /// </summary>
  public ViPriorityNode<T> TopNode {
    get {
      return _nodes.Count > 0 ? _nodes[0] : null;
    }
  }
  
  /// <summary>
  /// 清空值
  /// </summary>
  public void Clear() {
    _nodes.Clear();
  }
  
  /// <summary>
  /// 解除同名权值
  /// </summary>
  /// <returns>解除是否优先</returns>
  public bool Detach(ViPriorityNode<T> node) {
    for (int i = 0; i < _nodes.Count; ++i) {
      if (node == _nodes[i]) {
        _nodes.RemoveAt( i );
        return i == 0;
      }
    }
    return false;
  }
  
  /// <summary>
  /// 添加同名权值
  /// </summary>
  /// <returns>优先权是否发生改变</returns>
  public bool Attach(ViPriorityNode<T> node) {
    var oldTopNode = TopNode;
    // Detach first so that re-attaching a node whose weight changed moves it instead of adding it
    // twice.
    Detach( node );
    _Attach( node );
    // True whenever the top node differs from the one before the attach.
    return !ReferenceEquals( oldTopNode, TopNode );
  }
  
  private bool _Attach(ViPriorityNode<T> node) {
    int i = 0;
    for ( ; i < _nodes.Count ; ++i )
    {
      // The >= puts a new node ahead of equal weights, so the newest tie wins. Weights 5,3 plus a
      // new 3 give 5, new 3, old 3.
      if ( node.Weight >= _nodes[i].Weight )
        break;
    }
    
    _nodes.Insert( i, node );
    return i == 0;
  }

  private List<ViPriorityNode<T>> _nodes = new List<ViPriorityNode<T>>();
};
