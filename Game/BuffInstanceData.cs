/// <summary>
/// One buff instance a character holds; instances come from and go back to the simple object pool.
/// </summary>
public class BuffInstanceData : iSimpleManagedObjectInterface
{
    public static void Discard(BuffInstanceData _data)
    {
        SimpleObjectPoolManager.Instance.Discard(_data);
    }
}
