/// <summary>
/// Demo placeholder class with no members and no behaviour of its own.
/// </summary>
public class Demo_PriorityValue {
}
