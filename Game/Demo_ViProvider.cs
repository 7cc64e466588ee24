/// <summary>
/// Abstract read-only source of a struct value; the simple subclass stores the value and lets
/// callers replace it through SetValue.
/// </summary>
public abstract class ViProvider<T> where T:struct {
  public abstract T Value { get; }
}

public class ViSimpleProvider<T> : ViProvider<T> where T:struct {
  public ViSimpleProvider() {}
  
  public ViSimpleProvider(T value)
  {
    _value = value;
  }
  
  public override T Value
  {
    get{ return _value; }
  }
  
  public void SetValue(T value)
  {
    _value = value;
  }
  
  private T _value;
}
