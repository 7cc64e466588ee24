/// <summary>
/// Declares an empty public class that holds no state and has no methods.
/// </summary>
public class ActionManager
{
}
