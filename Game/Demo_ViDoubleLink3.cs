/// <summary>
/// Pushes 1 and 3 into a double link, then prints them head to tail, tail to head, and once more
/// through foreach.
/// </summary>
public class Demo_ViDoubleLink3 {
  public static void Test() {
    var link = new ViDoubleLink3<int>();
    link.PushBack( 1 );
    link.PushBack( 3 );

    var iter = link.GetHead();
    while ( !link.IsEnd( iter ) )
    {
      var value = iter.Data;
      // Data is read before the move because Next overwrites iter through its ref parameter.
      ViDoubleLink3<int>.Next(ref iter);
      
      System.Console.WriteLine( value );
    }
    
    var iter2 = link.GetTail();
    while ( !link.IsEnd( iter2 ) )
    {
      var value = iter2.Data;
      ViDoubleLink3<int>.Pre(ref iter2);

      System.Console.WriteLine( value );
    }
    
    foreach ( var v in link ) {
      System.Console.WriteLine( v );//1 3
    }
  }
}
