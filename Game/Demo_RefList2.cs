/// <summary>
/// Builds a reference list of three int nodes holding 0, 1 and 2, walks them in push order with the
/// list's own cursor, then clears the list.
/// </summary>
public class Demo_RefList2 {
  public static void Test() {
    var refList = new ViRefList2<int>();
    var node0 = new ViRefNode2<int>();
    node0.Data = 0;
    var node1 = new ViRefNode2<int>();
    node1.Data = 1;
    var node2 = new ViRefNode2<int>();
    node2.Data = 2;
    
    refList.PushBack( node0 );
    refList.PushBack( node1 );
    refList.PushBack( node2 );

    // The walk state lives on the list, read through CurrentNode and moved by Next.
    refList.BeginIterator();
    while ( !refList.IsEnd() )
    {
      var value = refList.CurrentNode;
      refList.Next();
    }
    
    refList.Clear();
  }
}
